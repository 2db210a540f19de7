// Stand-in for DOTween's DG.Tweening.DOTween: the static entry (To, Kill) and the list of running tweens, which the
// Unity stand-in's frame loop (UnityStandIn.Engine.OnFrame, after Update) advances by Time.deltaTime once a frame.
// A tween whose target was destroyed stops without completing; a tween whose getter, setter or callback throws is
// killed and logged (DOTween's safe mode).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            UnityStandIn.Engine.OnFrame += () => Update(Time.deltaTime);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return new Tweener(null, duration, () => from = getter(),
                t => setter(ShortcutExtensions.Lerp(from, endValue, t)));
        }

        // Kills the tweens of the target; with complete they first jump to their end and fire onComplete
        // (endless loops have no end and are only killed). Returns how many were killed.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, targetOrId)) continue;
                count++;
                if (complete && t.loops >= 0) Run(t, () => t.Complete());
                else t.killed = true;
            }
            tweens.RemoveAll(t => t.killed);
            return count;
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
        }

        // One frame: advances every tween that was running when the frame began.
        static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.killed = true; continue; }
                Run(t, () => t.Advance(deltaTime));
            }
            tweens.RemoveAll(t => t.killed);
        }

        static void Run(Tween t, Action step)
        {
            try { step(); }
            catch (Exception e)
            {
                t.killed = true;
                Debug.LogWarning("DOTween: a tween was killed after an error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
