// Stand-in for Unity's UnityEngine.GameObject: components, activation, Find by path, GetComponent rules (stand-in widgets are made on demand).
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool limbo;  // root only: a prefab template or a copy under construction (never active)
        internal bool keep;   // root only: DontDestroyOnLoad

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { Lifecycle.AddRoot(this); }
        internal GameObject(string name, bool limbo)
        {
            this.name = name;
            this.limbo = limbo;
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfField) return false;
                var p = transform.parentField;
                return p == null ? !limbo : p.go.activeInHierarchy;
            }
        }
        public void SetActive(bool value) { Lifecycle.SetActive(this, value); }

        /// <summary>
        /// Where Unity returns null, this may return an inactive object or create missing path
        /// steps; see FindGameObject.
        /// </summary>
        public static GameObject Find(string path) { return Lifecycle.FindGameObject(path); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            if (Lifecycle.MadeOnDemand(type)) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            var list = new List<T>();
            Lifecycle.Collect(this, list, true);
            return list.Count > 0 ? list[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Lifecycle.Collect(this, list, false);
            return list.ToArray();
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return Lifecycle.AddComponent(this, componentType); }
    }
}
