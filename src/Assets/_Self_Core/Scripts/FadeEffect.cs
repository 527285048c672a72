using UnityEngine;
using DG.Tweening;

public class FadeEffect
{
    public static void DoFade(float time, GameObject target, string method, float delay)
    {
        DOVirtual.DelayedCall(delay + time, () => target.SendMessage(method), false);
    }
}
