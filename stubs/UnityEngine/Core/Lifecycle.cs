// Stand-in for Unity's object lifecycle (no Unity counterpart class): the scene roots, AddComponent, activation with
// Awake/OnEnable/OnDisable, Start/Update/FixedUpdate dispatch, Instantiate's deep copy, deferred Destroy, Find rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
    internal static class Lifecycle
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Assemblies of the stand-in libraries: their concrete components are made on demand, and all their fields are copied.
        static readonly HashSet<string> standIns = new HashSet<string> { "UnityEngine", "DOTween", "XCharts", "Photon", "xasset", "PrinterPlugin", "ILRuntime" };
        internal static bool IsStandIn(Type t) { return standIns.Contains(t.Assembly.GetName().Name); }
        internal static bool MadeOnDemand(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && IsStandIn(t) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && !typeof(Transform).IsAssignableFrom(t);
        }

        internal static void Reset()
        {
            foreach (var r in roots) Forget(r.transform);
            roots.Clear(); behaviours.Clear(); startQueue.Clear(); destroyQueue.Clear();
        }

        // Objects of a run that was reset count as destroyed, so that a static reference to one compares equal to null.
        static void Forget(Transform t)
        {
            t.go.destroyed = true;
            foreach (var c in t.go.components) c.destroyed = true;
            foreach (var child in t.children) Forget(child);
        }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static int RootIndex(GameObject go) { return roots.IndexOf(go); }

        // ---- messages ----
        static MethodInfo Message(Type t, string name)
        {
            if (messages.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
            {
                m = k.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) break;
            }
            messages[(t, name)] = m;
            return m;
        }
        internal static void Send(MonoBehaviour b, string name)
        {
            var m = Message(b.GetType(), name);
            if (m == null) return;
            try
            {
                var r = m.Invoke(b, null);
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        // ---- components ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour m)
            {
                if (!IsStandIn(type)) EmptySerializedLists(m);
                behaviours.Add(m);
                if (go.activeInHierarchy) Wake(m);
            }
            return c;
        }

        static void EmptySerializedLists(MonoBehaviour m)
        {
            foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(m) != null || f.IsInitOnly) continue;
                if (f.FieldType.IsArray) f.SetValue(m, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(m, Activator.CreateInstance(f.FieldType));
            }
        }

        static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.destroyed || !m.go.activeInHierarchy) return;
            if (m.enabledField && !m.onEnableSent)
            {
                m.onEnableSent = true;
                if (!m.started) startQueue.Add(m);
                Send(m, "OnEnable");
            }
        }

        // ---- activation ----
        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfField == value || go.destroyed) return;
            bool was = go.activeInHierarchy;
            go.activeSelfField = value;
            bool now = go.activeInHierarchy;
            if (was != now) { if (now) Activate(go); else Deactivate(go); }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed && go.activeInHierarchy) Wake(m);
            foreach (var t in go.transform.children.ToArray())
                if (t.go.activeInHierarchy) Activate(t.go);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour m)) continue;
                Coroutines.StopAll(m);
                if (m.onEnableSent) { m.onEnableSent = false; Send(m, "OnDisable"); }
            }
            foreach (var t in go.transform.children.ToArray())
                if (t.go.activeSelfField) Deactivate(t.go);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledField == value) return;
            b.enabledField = value;
            if (!(b is MonoBehaviour m) || m.destroyed || !m.go.activeInHierarchy) return;
            if (value) Wake(m);
            else if (m.onEnableSent) { m.onEnableSent = false; Send(m, "OnDisable"); }
        }

        // ---- hierarchy ----
        internal static void SetParent(Transform t, Transform p, bool worldPositionStays)
        {
            if (t.parentField == p) return;
            bool was = t.go.activeInHierarchy;
            var world = t.position;
            if (t.parentField != null) t.parentField.children.Remove(t); else roots.Remove(t.go);
            t.parentField = p;
            if (p != null) p.children.Add(t); else if (!t.go.limbo) roots.Add(t.go);
            if (worldPositionStays) t.position = world;
            bool now = t.go.activeInHierarchy;
            if (was != now) { if (now) Activate(t.go); else Deactivate(t.go); }
        }

        /// <summary>
        /// Unity's Transform.Find returns the first child with the name. Here an active child wins
        /// over an earlier inactive one, and an inactive one is returned only when no active one
        /// matches and activeOnly is false.
        /// </summary>
        static Transform Child(Transform t, string name, bool activeOnly)
        {
            Transform inactive = null;
            foreach (var c in t.children)
            {
                if (c.go.name != name) continue;
                if (c.go.activeSelfField) return c;
                if (inactive == null) inactive = c;
            }
            return activeOnly ? null : inactive;
        }

        static Transform MakeChild(Transform t, string name)
        {
            var go = new GameObject(name, false);
            SetParent(go.transform, t, false);
            return go.transform;
        }

        // Transform.Find: step by step through children (inactive ones too); missing steps are made as blank placeholders.
        internal static Transform FindRelative(Transform t, string path, bool make)
        {
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                var c = Child(t, part, false);
                // Where Unity's Transform.Find gives null for a missing step, make set to true
                // adds an empty child and goes on from it.
                if (c == null) { if (!make) return null; c = MakeChild(t, part); }
                t = c;
            }
            return t;
        }

        // GameObject.Find: an absolute path needs an active root; below it the path is followed like Transform.Find, inactive objects
        // included; missing steps under the root are made.
        internal static GameObject FindGameObject(string path)
        {
            var parts = path.TrimStart('/').Split('/');
            GameObject root = null;
            foreach (var r in roots) if (r.name == parts[0] && r.activeInHierarchy) { root = r; break; }
            if (root == null)
            {
                if (parts.Length == 1 && !path.StartsWith("/"))
                    foreach (var r in roots.ToArray()) { var f = FindActiveByName(r.transform, parts[0]); if (f != null) return f.go; }
                return null;
            }
            var t = root.transform;
            for (int i = 1; i < parts.Length; i++)
            {
                var c = Child(t, parts[i], false);
                // Unity's GameObject.Find returns null for a missing step or an inactive result.
                // Here a missing step becomes a new empty child, and an inactive object below the
                // root is still returned.
                if (c == null) c = MakeChild(t, parts[i]);
                t = c;
            }
            return t.go;
        }

        static Transform FindActiveByName(Transform t, string name)
        {
            if (!t.go.activeInHierarchy) return null;
            if (t.go.name == name) return t;
            foreach (var c in t.children) { var f = FindActiveByName(c, name); if (f != null) return f; }
            return null;
        }

        internal static void Collect<T>(GameObject go, List<T> list, bool firstOnly)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components) if (c is T x) { list.Add(x); if (firstOnly) return; }
            foreach (var t in go.transform.children) { Collect(t.go, list, firstOnly); if (firstOnly && list.Count > 0) return; }
        }

        // ---- per frame ----
        internal static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                var batch = startQueue.ToArray();
                startQueue.Clear();
                foreach (var m in batch)
                {
                    if (m.started || m.destroyed || !m.onEnableSent) continue;
                    m.started = true;
                    Send(m, "Start");
                }
            }
        }

        /// <summary>
        /// Each call reaches every started, enabled, live behaviour once. Step calls FixedUpdate
        /// exactly once a frame, where Unity may run it zero or several times.
        /// </summary>
        internal static void Broadcast(string message)
        {
            foreach (var m in behaviours.ToArray())
                if (m.started && m.onEnableSent && !m.destroyed) Send(m, message);
        }

        internal static void SendToAll(string message)
        {
            foreach (var m in behaviours.ToArray()) if (m.awoken && !m.destroyed) Send(m, message);
        }

        // ---- destroy ----
        internal static void Destroy(UnityEngine.Object obj, bool now)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // Unity defers every Destroy to the end of the frame. Here only GameObjects wait
            // (until RunDestroys), while components and other objects are destroyed at once.
            if (obj is GameObject go)
            {
                if (now) DestroyTree(go);
                else if (!destroyQueue.Contains(go)) destroyQueue.Add(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c) DestroyComponent(c);
            else { obj.destroyed = true; Engine.RaiseDestroyed(obj); }
        }

        internal static void RunDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var go in batch) DestroyTree(go);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                Coroutines.StopAll(m);
                if (m.onEnableSent) { m.onEnableSent = false; Send(m, "OnDisable"); }
                if (m.awoken) Send(m, "OnDestroy");
                behaviours.Remove(m);
            }
            c.go.components.Remove(c);
            c.destroyed = true;
            Engine.RaiseDestroyed(c);
        }

        internal static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            SendDestroy(go);
            var t = go.transform;
            if (t.parentField != null) t.parentField.children.Remove(t); else roots.Remove(go);
            t.parentField = null;
            MarkDestroyed(go);
        }

        static void SendDestroy(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, "OnDestroy");
            foreach (var t in go.transform.children.ToArray()) SendDestroy(t.go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var t in go.transform.children.ToArray()) MarkDestroyed(t.go);
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour m) { Coroutines.StopAll(m); behaviours.Remove(m); }
                c.destroyed = true;
                Engine.RaiseDestroyed(c);
            }
            go.destroyed = true;
            Engine.RaiseDestroyed(go);
        }

        internal static void DontDestroyOnLoad(UnityEngine.Object target)
        {
            var go = target as GameObject ?? (target as Component)?.go;
            if (go != null) go.transform.root.go.keep = true;
        }

        // Scene change: every root not kept by DontDestroyOnLoad goes, at once.
        internal static void UnloadScene()
        {
            foreach (var r in roots.ToArray()) if (!r.keep) DestroyTree(r);
        }

        // ---- Instantiate ----
        internal static UnityEngine.Object Instantiate(UnityEngine.Object original, Transform parent)
        {
            var srcGo = original as GameObject ?? (original as Component)?.go;
            // Unity can also copy other objects, such as materials and scriptable objects; this
            // stub throws for anything that is not a GameObject or Component.
            if (srcGo == null) throw new ArgumentException("Instantiate: only GameObjects and Components can be copied here");
            var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
            var pairs = new List<(Component, Component)>();
            var copy = CopyTree(srcGo, map, pairs);
            copy.name = srcGo.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            foreach (var (_, to) in pairs) if (to is MonoBehaviour m) { if (!IsStandIn(m.GetType())) EmptySerializedLists(m); behaviours.Add(m); }
            copy.limbo = false;
            if (parent != null) SetParent(copy.transform, parent, false);
            else roots.Add(copy);
            if (copy.activeInHierarchy) Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<UnityEngine.Object, UnityEngine.Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, true);
            go.activeSelfField = src.activeSelfField;
            map[src] = go;
            go.transform.CopyFrom(src.transform);
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                go.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var t in src.transform.children)
            {
                var child = CopyTree(t.go, map, pairs);
                child.limbo = false;
                child.transform.parentField = go.transform;
                go.transform.children.Add(child.transform);
            }
            return go;
        }

        // Copies what Unity serializes: for project scripts their public fields, for stand-in components all their state.
        // Object references inside the copied hierarchy are remapped; lists and arrays are new; delegates are not copied;
        // other class values are kept as the copy's constructor made them (fresh events), or shared when it made none.
        static void CopyFields(Component from, Component to, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool all = IsStandIn(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!all && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    var v = f.GetValue(from);
                    var ft = f.FieldType;
                    // Unity deep-copies nested serializable class values, also inside lists and
                    // arrays. Here list and array elements are shared unless they are remapped
                    // Objects, and other class values are not copied.
                    if (v == null || ft.IsValueType || v is string || v is UnityEngine.Object) f.SetValue(to, Remap(v, map));
                    else if (v is Array arr)
                    {
                        var n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                        for (int i = 0; i < arr.Length; i++) n.SetValue(Remap(arr.GetValue(i), map), i);
                        f.SetValue(to, n);
                    }
                    else if (v is IList list && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var n = (IList)Activator.CreateInstance(ft);
                        foreach (var x in list) n.Add(Remap(x, map));
                        f.SetValue(to, n);
                    }
                    else if (f.GetValue(to) == null) f.SetValue(to, v);
                }
            }
        }

        static object Remap(object v, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            return v is UnityEngine.Object o && map.TryGetValue(o, out var n) ? n : v;
        }
    }
}
