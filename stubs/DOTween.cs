// A small working replacement for the DOTween plug-in (DG.Tweening), written from this project's
// calls alone: tweens, sequences and delayed calls that advance on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public enum RotateMode { Fast }

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool done;
        readonly Action<float> apply;

        internal Tween(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            DOTweenUpdater.Add(this);
        }

        // t counts from the tween's start, its delay included.
        internal virtual void Goto(float t)
        {
            if (done || t < delay)
                return;
            float p = duration > 0 ? Math.Min((t - delay) / duration, 1) : 1;
            apply(ease == Ease.Linear ? p : p * (2 - p));
            if (p < 1)
                return;
            done = true;
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Action<float> apply) : base(duration, apply) { }
    }

    public class Sequence : Tween
    {
        readonly List<(float start, Tween tween)> items = new List<(float, Tween)>();
        float lastStart;

        internal Sequence() : base(0, p => { }) { ease = Ease.Linear; }

        public Sequence Append(Tween tween) => Insert(duration, tween);
        public Sequence Join(Tween tween) => Insert(lastStart, tween);

        Sequence Insert(float at, Tween tween)
        {
            DOTweenUpdater.tweens.Remove(tween);
            items.Add((at, tween));
            lastStart = at;
            duration = Math.Max(duration, at + tween.delay + tween.duration);
            return this;
        }

        internal override void Goto(float t)
        {
            foreach (var (start, tween) in items)
                tween.Goto(t - delay - start);
            base.Goto(t);
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback) =>
            new Tweener(0, p => { }).SetDelay(delay).OnComplete(callback);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        // Blendable: each frame adds only this tween's own change since the last frame.
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 by, float duration)
        {
            float last = 0;
            return new Tweener(duration, p => { target.position += by * (p - last); last = p; });
        }

        public static Tweener DOBlendableRotateBy(this Transform target, Vector3 by, float duration, RotateMode mode)
        {
            float last = 0;
            return new Tweener(duration, p =>
            {
                Vector3 step = by * (p - last);
                target.rotation = target.rotation * Quaternion.Euler(step.x, step.y, step.z);
                last = p;
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float? from = null;
            return new Tweener(duration, p =>
            {
                Color c = target.color;
                from ??= c.a;
                c.a = from.Value + (endValue - from.Value) * p;
                target.color = c;
            });
        }
    }

    // Plays every running tween on each frame; its object is kept across scene loads.
    class DOTweenUpdater : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater instance;

        internal static void Add(Tween tween)
        {
            if (!instance)
            {
                instance = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>();
                DontDestroyOnLoad(instance.gameObject);
            }
            tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToList())
                tween.Goto(tween.elapsed += Time.deltaTime);
            tweens.RemoveAll(t => t.done);
        }
    }
}
