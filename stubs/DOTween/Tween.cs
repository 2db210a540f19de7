// Stand-in for DOTween's DG.Tweening.Tween, Tweener, TweenCallback and Ease: a tween moves a value from its start
// (read when the tween first runs) to its end over its duration on the Unity stand-in's frame clock, loops, and calls
// onComplete when it ends.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad // DOTween's default ease
    }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal object target;
        internal float duration;
        internal int loops = 1; // -1: endless
        internal Ease ease = Ease.OutQuad;
        internal bool killed;
        float elapsed;
        int completedLoops;
        bool started;

        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal void Advance(float dt)
        {
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            while (duration > 0 && elapsed >= duration && (loops < 0 || completedLoops + 1 < loops))
            {
                elapsed -= duration;
                completedLoops++;
            }
            if (duration > 0 && elapsed < duration) Apply(Eased(elapsed / duration));
            else Complete();
        }

        // Sends the tween to its end and fires onComplete (DOTween.Kill(target, true) and the natural end).
        internal void Complete()
        {
            if (killed) return;
            if (!started) { started = true; Begin(); }
            Apply(1f);
            killed = true;
            onComplete?.Invoke();
        }

        float Eased(float t) => ease == Ease.Linear ? t : 1f - (1f - t) * (1f - t);

        internal static float Lerp(float a, float b, float t) => t >= 1f ? b : a + (b - a) * t;
    }

    public sealed class Tweener : Tween
    {
        readonly Action begin;
        readonly Action<float> apply;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.Add(this);
        }

        internal override void Begin() => begin();
        internal override void Apply(float t) => apply(t);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
