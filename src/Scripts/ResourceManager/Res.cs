using System.Collections;
using System.Collections.Generic;
using Extensions;
using libx;
using UnityEngine;

namespace ResManager
{
    public class Res
    {
        public static bool IsPrefabReferenced(bool UnloadUnusedAssets = false)
        {
            var canUnload = Assets.IsPrefabReferenced();
            if (UnloadUnusedAssets)
            {
                if (canUnload)
                    Resources.UnloadUnusedAssets();
            }

            return canUnload;
        }
        public static System.Exception AddDownload(string url, string name, string path)
        {
            return Downloader.AddDownload(url, name, path);
        }

        public static bool CanGetPathAndDownload(string url, string name, string path)
        {
            return Downloader.CheckDownload(url, name, path) == null;
        }

        public static void ClearMap()
        {
            Assets.ClearMap();
        }

        public static bool ContainsAsset(string assetPath)
        {
#if !UNITY_EDITOR
            return Assets.ContainsAsset(assetPath);
#else
            return true;
#endif
        }

        public static Object GetAsset(string assetPath, string extension)
        {
            return Assets.GetAsset(assetPath, extension);
        }
        public static IEnumerator Init()
        {
            return Assets.Init();
        }
        public static bool IsVersion3()
        {
            return Versions.Mode == GameMode.Release;
        }

        public static void LoadAssetAsync(string assetPath, System.Type type, System.Action<Object> action)
        {
            var v = Assets.LoadAssetAsync(assetPath,type);
            v.completed += op =>
            {
                action(v.asset);
            };
        }

        public static T LoadAssetSync<T>(string assetPath) where T : Object
        {
            return Assets.LoadAsset<T>(assetPath);
        }

        public static Object LoadAssetSync(string assetPath, System.Type type)
        {
            return Assets.LoadAsset(assetPath, type);
        }

        public static void LoadCacheLruAssetAsync(string assetPath, System.Type type, System.Action<Object> action)
        {
            var v = AssetLruManager.Instance.LoadAssetAsync(assetPath, type);
            v.completed += op =>
            {
                action(v.asset);
            };
        }

        public static T LoadCacheLruAssetSync<T>(string assetPath) where T : Object
        {
            return AssetLruManager.Instance.LoadAsset<T>(assetPath);
        }

        public static Object LoadCacheLruAssetSync(string assetPath, System.Type type)
        {
            return AssetLruManager.Instance.LoadAsset(assetPath, type);
        }

        public static IEnumerator LoadLevelAsync(string assetPath, bool isAdditive = false, bool activateOnLoad = true)
        {
            Object asset = null;
            var async = Assets.LoadSceneAsync(assetPath, true, isAdditive);
            async.allowSceneActivation = activateOnLoad;
            async.completed += op => { asset = async.asset; };
            yield return async;
            yield return asset;
        }

        public static AssetRequest LoadSceneAsync(string assetPath, bool isAdditive = false, bool activateOnLoad = true)
        {
            var async = Assets.LoadSceneAsync(assetPath, true, isAdditive);
            async.allowSceneActivation = activateOnLoad;
            return async;
        }

        public static void ResetDownloads()
        {
            Downloader.ResetDownloads();
        }

        public static AssetBundle UnCompress(TextAsset ta)
        {
            return Assets.UnCompress(ta);
        }
    }
}
