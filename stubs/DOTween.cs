// Stand-in for DOTween (DG.Tweening): linear tweens and sequences, advanced by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart }

    public enum Ease { Linear }

    public class Tween
    {
        internal float duration, elapsed;
        Action<float> set;

        internal Tween(float duration, Action<float> set)
        {
            this.duration = duration;
            this.set = set;
            DOTween.running.Add(this);
        }

        internal virtual bool Step(float seconds)
        {
            if (elapsed == 0)
            {
                set(0);
            }
            elapsed = Math.Min(elapsed + seconds, duration);
            set(elapsed / duration);
            return elapsed == duration;
        }
    }

    public class Sequence : Tween
    {
        List<Tween> tweens = new List<Tween>();
        int index, loops = 1;

        internal Sequence() : base(0, null)
        {
        }

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            tweens.Add(t);
            return this;
        }

        public Sequence SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            return this;
        }

        public Sequence SetEase(Ease ease)
        {
            return this;
        }

        internal override bool Step(float seconds)
        {
            if (!tweens[index].Step(seconds) || ++index < tweens.Count)
            {
                return false;
            }
            index = 0;
            tweens.ForEach(t => t.elapsed = 0);
            return --loops == 0;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> running = new List<Tween>();

        static DOTween()
        {
            Engine.onFrame += seconds => running.ToList().Where(t => t.Step(seconds)).ToList().ForEach(t => running.Remove(t));
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, Action callback, bool ignoreTimeScale)
        {
            return new Tween(delay, p =>
            {
                if (p == 1)
                {
                    callback();
                }
            });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this Material target, Color endValue, float duration)
        {
            Color from = target.color;
            return new Tween(duration, p => target.color = p == 0 ? from = target.color : from * (1 - p) + endValue * p);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(duration, p => target.localScale = p == 0 ? from = target.localScale : from * (1 - p) + endValue * p);
        }
    }
}
