// Stand-in for Extensions.AssetLruManager (an LRU cache over xasset, which the project calls but does not hold): loads through libx.Assets and keeps only the most recently used
// assets loaded; past its capacity the least recently used one is dropped from the Assets map.
using System;
using System.Collections.Generic;
using libx;
using Object = UnityEngine.Object;

namespace Extensions
{
    public class AssetLruManager
    {
        public static AssetLruManager Instance { get; } = new AssetLruManager();

        const int Capacity = 64;
        readonly LinkedList<string> recent = new LinkedList<string>(); // most recent first

        void Use(string path)
        {
            recent.Remove(path);
            recent.AddFirst(path);
            while (recent.Count > Capacity)
            {
                Assets.Unload(recent.Last.Value);
                recent.RemoveLast();
            }
        }

        public Object LoadAsset(string path, Type type)
        {
            Use(path);
            return Assets.LoadAsset(path, type).asset;
        }

        public T LoadAsset<T>(string path) where T : Object
        {
            return LoadAsset(path, typeof(T)) as T;
        }

        public AssetRequest LoadAssetAsync(string path, Type type)
        {
            var request = Assets.LoadAssetAsync(path, type);
            request.completed += done => Use(path);
            return request;
        }
    }
}
