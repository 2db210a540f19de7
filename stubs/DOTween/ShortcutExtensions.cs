// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (the Transform tweens the project calls), DOTweenModuleUI
// (DOAnchorPosY), RotateMode and PathType. Each tween's target is the Transform or RectTransform it moves.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only FastBeyond360 is declared here, while DOTween's RotateMode also has Fast (the default
    /// of its DORotate), WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode
    {
        FastBeyond360 // turns through the whole difference of the angles, even past 360
    }

    /// <summary>
    /// Only CatmullRom is declared here, while DOTween's PathType also has Linear, which is the
    /// default of its DOPath.
    /// </summary>
    public enum PathType
    {
        CatmullRom
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// mode is not read, so each rotation lerps every Euler angle from the value read at start
        /// and always turns through the whole difference.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = default;
            return new Tweener(target, duration, () => from = target.eulerAngles,
                t => target.eulerAngles = Lerp(from, endValue, t));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return new Tweener(target, duration, () => from = target.localScale,
                t => target.localScale = Lerp(from, endValue, t));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// There is no snapping parameter here, unlike DOTween's DOLocalMoveY.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, Tween.Lerp(from, endValue, t), p.z);
            });
        }

        // Moves the world position from where it is through the waypoints on a Catmull-Rom curve, each stretch taking
        // a share of the time proportional to its length.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType)
        {
            // pathType is not read, and DOTween's optional pathMode, resolution and gizmoColor
            // parameters are not offered.
            List<Vector3> points = new List<Vector3>();
            float[] ends = null;
            return new Tweener(target, duration, () =>
            {
                points.Add(target.position);
                points.AddRange(path);
                ends = new float[points.Count];
                for (int i = 1; i < points.Count; i++) ends[i] = ends[i - 1] + Distance(points[i - 1], points[i]);
            }, t =>
            {
                int last = points.Count - 1;
                float length = ends[last], at = t * length;
                if (t >= 1f || length <= 0f) { target.position = points[last]; return; }
                int i = 1;
                while (i < last && (ends[i] < at || ends[i] == ends[i - 1])) i++;
                float u = (at - ends[i - 1]) / (ends[i] - ends[i - 1]);
                Vector3 p0 = points[i > 1 ? i - 2 : 0], p1 = points[i - 1], p2 = points[i], p3 = points[i < last ? i + 1 : last];
                target.position = new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, u), CatmullRom(p0.y, p1.y, p2.y, p3.y, u),
                    CatmullRom(p0.z, p1.z, p2.z, p3.z, u));
            });
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Tween.Lerp(a.x, b.x, t), Tween.Lerp(a.y, b.y, t), Tween.Lerp(a.z, b.z, t));
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }

        static float CatmullRom(float p0, float p1, float p2, float p3, float u)
        {
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u
                           + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
        }
    }

    public static class DOTweenModuleUI
    {
        /// <summary>
        /// There is no snapping parameter here, unlike DOTween's DOAnchorPosY.
        /// </summary>
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.anchoredPosition.y, t =>
            {
                target.anchoredPosition = new Vector2(target.anchoredPosition.x, Tween.Lerp(from, endValue, t));
            });
        }
    }
}
