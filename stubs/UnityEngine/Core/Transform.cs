// Stand-in for Unity's UnityEngine.Transform and RectTransform: hierarchy (parent, children, sibling order), Find of relative paths
// (missing objects are made as blank placeholders), local/world position, and the RectTransform layout values the UI code reads.
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each transform's parent link, ordered child list and local position, rotation and
    /// scale, and works out world position and rotation on every read by walking up the parent
    /// chain.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionField;
        internal Quaternion localRotationField = Quaternion.identity;
        internal Vector3 localScaleField = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return parentField; } set { SetParent(value); } }
        public Transform root { get { var t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays) { Lifecycle.SetParent(this, p, worldPositionStays); }
        public void DetachChildren() { foreach (var c in new List<Transform>(children)) Lifecycle.SetParent(c, null, true); }
        public int GetSiblingIndex() { return parentField != null ? parentField.children.IndexOf(this) : Lifecycle.RootIndex(go); }
        public void SetSiblingIndex(int index)
        {
            // A transform without a parent keeps its place, unlike Unity, where SetSiblingIndex
            // also reorders root objects in the scene.
            if (parentField == null) return;
            var list = parentField.children;
            list.Remove(this);
            list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Transform Find(string path) { return Lifecycle.FindRelative(this, path, true); }

        public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; } }
        public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; } }
        public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotationField = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; } }
        public Vector3 position
        {
            get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
            set { localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
            set { localRotationField = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = localPositionField + localRotationField * Vector3.Scale(localScaleField, p);
            return parentField == null ? v : parentField.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentField != null) p = parentField.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotationField) * (p - localPositionField);
            return new Vector3(Div(v.x, localScaleField.x), Div(v.y, localScaleField.y), Div(v.z, localScaleField.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        public void Translate(Vector3 t) { position = position + rotation * t; }

        internal virtual void CopyFrom(Transform o)
        {
            localPositionField = o.localPositionField;
            localRotationField = o.localRotationField;
            localScaleField = o.localScaleField;
        }
    }

    public class RectTransform : Transform
    {
        internal Vector2 sizeDeltaField = new Vector2(100, 100);
        Vector2 anchorMinField = new Vector2(0.5f, 0.5f), anchorMaxField = new Vector2(0.5f, 0.5f);
        Vector2 pivotField = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 sizeDelta { get { return sizeDeltaField; } set { sizeDeltaField = value; } }
        public Vector2 anchorMin { get { return anchorMinField; } set { anchorMinField = value; } }
        public Vector2 anchorMax { get { return anchorMaxField; } set { anchorMaxField = value; } }
        // The anchored position is kept as the local x/y (anchors meeting at the parent's centre, as in these screens).
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPositionField.x, localPositionField.y); }
            set { localPositionField = new Vector3(value.x, value.y, localPositionField.z); }
        }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDeltaField, pivotField); }
            set
            {
                var d = value - offsetMin;
                sizeDeltaField = sizeDeltaField - d;
                anchoredPosition = anchoredPosition + Vector2.Scale(d, Vector2.one - pivotField);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDeltaField, Vector2.one - pivotField); }
            set
            {
                var d = value - offsetMax;
                sizeDeltaField = sizeDeltaField + d;
                anchoredPosition = anchoredPosition + Vector2.Scale(d, pivotField);
            }
        }
        public Rect rect
        {
            get
            {
                var size = sizeDeltaField;
                if (parentField is RectTransform p)
                {
                    var ps = p.rect;
                    size = size + new Vector2(ps.width * (anchorMaxField.x - anchorMinField.x), ps.height * (anchorMaxField.y - anchorMinField.y));
                }
                return new Rect(-pivotField.x * size.x, -pivotField.y * size.y, size.x, size.y);
            }
        }

        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            if (o is RectTransform r)
            {
                sizeDeltaField = r.sizeDeltaField; anchorMinField = r.anchorMinField; anchorMaxField = r.anchorMaxField; pivotField = r.pivotField;
            }
        }
    }
}
