// Stand-in for Unity's UnityEngine.Resources: prefabs from plain descriptors, text assets from files, blank placeholders for art.
using System;
using UnityStandIn;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)Assets.Load(path, typeof(T)); }
        public static Object Load(string path) { return Assets.Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance) { return Assets.Load(path, systemTypeInstance); }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            Coroutines.Track(op);
            return op;
        }
    }
}
