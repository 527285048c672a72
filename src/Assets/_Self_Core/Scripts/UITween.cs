using UnityEngine;
using DG.Tweening;

public static class UITween
{
    public static void ShowTween(string name)
    {
        GameObject.Find(name).transform.DOScale(Vector3.one, 0.3f);
    }

    public static void HideTween(string name)
    {
        GameObject.Find(name).transform.DOScale(Vector3.zero, 0.3f);
    }
}
