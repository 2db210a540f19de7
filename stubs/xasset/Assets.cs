// Stand-in for xasset's libx.Assets (the project's customised variant): asset loading from the update folder, then the
// built-in folder, then Resources; and the hot update: fetch the server's versions list, find what differs, download it.
// Folders (Versions.cs describes the versions list):
//   updatePath      = <Application.persistentDataPath>/Update/       the updated files, and buildInVersions.bundle
//   UpdateCachePath = <Application.persistentDataPath>/UpdateCache/  where a Downloader puts files until UpdateScreen moves them
//   built-in folder = Application.streamingAssetsPath
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace libx
{
    public static class Assets
    {
        public static string downloadURL { get; set; }
        public static string[] patches4Init = { }; // name prefixes of the files to fetch at start; none means all

        public static string updatePath { get { return Folder("/Update/"); } }
        public static string UpdateCachePath { get { return Folder("/UpdateCache/"); } }

        static AssetsRunner runner;
        static Dictionary<string, AssetRequest> loaded { get { return Runner.loaded; } }
        static string remoteVersions { get { return Runner.remoteVersions; } set { Runner.remoteVersions = value; } }

        static string Folder(string name)
        {
            var path = Path.GetFullPath(Application.persistentDataPath + name).Replace("\\", "/");
            Directory.CreateDirectory(path);
            return path;
        }

        // Runs the coroutines of loads and downloads, on a root object kept across scenes; holds the state of the run
        // (a new run of the player, with a new runner, starts with nothing loaded).
        internal class AssetsRunner : MonoBehaviour
        {
            internal readonly Dictionary<string, AssetRequest> loaded = new Dictionary<string, AssetRequest>();
            internal string remoteVersions; // text of the versions list last fetched by DownloadVersions
        }

        internal static AssetsRunner Runner
        {
            get
            {
                if (runner == null)
                {
                    var go = new GameObject("xasset");
                    Object.DontDestroyOnLoad(go);
                    runner = go.AddComponent<AssetsRunner>();
                }
                return runner;
            }
        }

        // Forgets the loaded assets, so that they are read again from the folders (e.g. after an update).
        public static IEnumerator Init()
        {
            ClearMap();
            yield break;
        }

        // The file of an asset: in updatePath, else in the built-in folder. A full path to an existing file is taken as is.
        public static bool GetSearchPath(string name, out string path)
        {
            path = Path.IsPathRooted(name) ? name : updatePath + name;
            if (File.Exists(path)) return true;
            path = Application.streamingAssetsPath + "/" + name;
            if (File.Exists(path)) return true;
            path = name;
            return false;
        }

        static Object Load(string path, Type type)
        {
            Object asset;
            if (type.IsAssignableFrom(typeof(TextAsset)) && GetSearchPath(path, out string file))
                asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            else
                asset = Resources.Load(Path.ChangeExtension(path, null), type);
            if (asset == null) Debug.LogError("libx.Assets: no asset " + path);
            return asset;
        }

        public static AssetRequest LoadAsset(string path, Type type)
        {
            if (!loaded.TryGetValue(path, out AssetRequest request))
            {
                request = new AssetRequest();
                request.Complete(Load(path, type));
                loaded[path] = request;
            }
            return request;
        }

        public static T LoadAsset<T>(string path) where T : Object
        {
            return LoadAsset(path, typeof(T)).asset as T;
        }

        public static AssetRequest LoadAssetAsync(string path, Type type)
        {
            var request = new AssetRequest();
            Runner.StartCoroutine(CompleteNextFrame(request, path, type));
            return request;
        }

        static IEnumerator CompleteNextFrame(AssetRequest request, string path, Type type)
        {
            yield return null;
            request.Complete(LoadAsset(path, type).asset);
        }

        // The plain files have no bundles: a "bundle" is the file itself, read as bytes, with no dependencies. A scene
        // bundle (NAME.unity) holds the scene's plain descriptor; once loaded, SceneManager loads scene NAME from it.
        public static AssetRequest LoadBundleAsync(string path)
        {
            var request = LoadAssetAsync(path, typeof(TextAsset));
            if (path.EndsWith(".unity") && GetSearchPath(path, out string file))
                request.completed += done => UnityStandIn.Engine.AddSceneFile(Path.GetFileNameWithoutExtension(path), file);
            return request;
        }

        public static string[] GetChildren(string bundle)
        {
            return new string[0];
        }

        public static AssetRequest LoadSceneAsync(string path, bool loadAsync, bool additive)
        {
            var request = new AssetRequest();
            request.operation = SceneManager.LoadSceneAsync(Path.GetFileNameWithoutExtension(path),
                additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
            request.operation.completed += op => request.Complete(null);
            return request;
        }

        public static bool ContainsAsset(string path)
        {
            return loaded.ContainsKey(path) || GetSearchPath(path, out _);
        }

        public static Object GetAsset(string path, string extension)
        {
            return LoadAsset(path + extension, typeof(Object)).asset;
        }

        // Drops the loaded assets whose requiring objects are all destroyed; true when there was one to drop.
        public static bool IsPrefabReferenced()
        {
            var unused = loaded.Where(pair => pair.Value.Unused).Select(pair => pair.Key).ToList();
            unused.ForEach(key => loaded.Remove(key));
            return unused.Count > 0;
        }

        internal static void Unload(string path)
        {
            loaded.Remove(path);
        }

        public static void ClearMap()
        {
            loaded.Clear();
        }

        public static AssetBundle UnCompress(TextAsset asset)
        {
            return AssetBundle.LoadFromMemory(asset.bytes);
        }

        public static void DownloadVersions(Action<string> onComplete)
        {
            Runner.StartCoroutine(FetchVersions(onComplete));
        }

        static IEnumerator FetchVersions(Action<string> onComplete)
        {
            using (var request = UnityWebRequest.Get(downloadURL + Versions.Filename))
            {
                yield return request.SendWebRequest();
                string error = request.error;
                if (string.IsNullOrEmpty(error))
                {
                    try
                    {
                        Versions.Parse(request.downloadHandler.text);
                        remoteVersions = request.downloadHandler.text;
                    }
                    catch (InvalidDataException e)
                    {
                        error = e.Message;
                    }
                }
                onComplete(error);
            }
        }

        // Prepares a Downloader of the files of the fetched list that the local list lacks (same name and hash, file present);
        // true when there is one.
        public static bool DownloadAll(string[] patches, out Downloader handler)
        {
            var local = Versions.LoadLocal();
            Directory.Delete(UpdateCachePath, true); // leftovers of an update broken off earlier
            handler = new Downloader();
            foreach (var entry in Versions.Parse(remoteVersions).Values)
            {
                bool wanted = patches == null || patches.Length == 0 || patches.Any(p => entry.name.StartsWith(p));
                bool current = local.TryGetValue(entry.name, out var old) && old.hash == entry.hash && GetSearchPath(entry.name, out _);
                if (wanted && !current)
                    handler.Add(downloadURL + entry.name, UpdateCachePath + entry.name, entry.size);
            }
            return handler.count > 0;
        }

        public static void SaveCurrentVersion()
        {
            if (remoteVersions != null)
                File.WriteAllText(updatePath + Versions.SavedFilename, remoteVersions);
        }

        public static void DelCurrentVersion()
        {
            File.Delete(updatePath + Versions.SavedFilename);
        }

        public static void GetFoldFileInfos(string folder, ref List<FileSystemInfo> files)
        {
            if (Directory.Exists(folder))
                files.AddRange(new DirectoryInfo(folder).GetFiles("*", SearchOption.AllDirectories));
        }
    }
}
