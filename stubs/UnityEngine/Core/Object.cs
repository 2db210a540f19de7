// Stand-in for Unity's UnityEngine.Object: names, Instantiate (deep copy), deferred Destroy, DontDestroyOnLoad, null-equality of destroyed objects.
using System;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return objectName; }
        internal virtual void SetName(string value) { objectName = value; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Lifecycle.Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Lifecycle.Instantiate(original, parent); }

        public static void Destroy(Object obj) { Lifecycle.Destroy(obj, false); }
        public static void DestroyImmediate(Object obj) { Lifecycle.Destroy(obj, true); }
        public static void DontDestroyOnLoad(Object target) { Lifecycle.DontDestroyOnLoad(target); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
