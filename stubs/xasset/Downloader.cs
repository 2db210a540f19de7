// Stand-in for xasset's libx.Downloader: downloads a list of files over HTTP one after the other, on the frame clock,
// reporting progress (bytes done, bytes in all, bytes per second) and calling onFinished when all have arrived.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace libx
{
    public class Downloader
    {
        class Item
        {
            public string url, name, savePath;
            public long size; // -1 when unknown
        }

        readonly List<Item> items = new List<Item>();
        Coroutine running;
        UnityWebRequest request;
        int next;  // the first item not yet downloaded
        long done; // bytes of the items before it

        public Action<long, long, float> onUpdate;
        public Action onFinished;
        public long size { get; private set; }
        internal int count { get { return items.Count; } }

        // The downloads that hot-fix code queues through ResManager.Res.
        static readonly Downloader shared = new Downloader();

        internal void Add(string url, string savePath, long length, string name = null)
        {
            items.Add(new Item { url = url, name = name ?? Path.GetFileName(savePath), savePath = savePath, size = length });
            if (length > 0) size += length;
        }

        public void Start()
        {
            if (running == null)
                running = Assets.Runner.StartCoroutine(Run());
        }

        public void Clear()
        {
            if (running != null) Assets.Runner.StopCoroutine(running);
            running = null;
            request?.Abort();
            request?.Dispose();
            request = null;
            items.Clear();
            size = done = next = 0;
        }

        IEnumerator Run()
        {
            float seconds = 0;
            for (; next < items.Count; next++) // the shared downloader may grow while it runs
            {
                var item = items[next];
                Directory.CreateDirectory(Path.GetDirectoryName(item.savePath));
                request = UnityWebRequest.Get(item.url);
                request.downloadHandler = new DownloadHandlerFile(item.savePath);
                request.SendWebRequest();
                while (!request.isDone)
                {
                    yield return null;
                    seconds += Time.deltaTime;
                    long now = done + (long)request.downloadedBytes;
                    onUpdate?.Invoke(now, size, seconds > 0 ? now / seconds : 0);
                }
                long got = (long)request.downloadedBytes;
                string error = request.error;
                if (string.IsNullOrEmpty(error) && item.size >= 0 && got != item.size)
                    error = "got " + got + " bytes of " + item.size;
                request.Dispose();
                request = null;
                if (!string.IsNullOrEmpty(error))
                {
                    Debug.LogError("libx.Downloader: " + item.url + ": " + error);
                    running = null;
                    yield break;
                }
                done += got;
            }
            onUpdate?.Invoke(done, size, seconds > 0 ? done / seconds : 0);
            running = null;
            onFinished?.Invoke();
        }

        public static string GetDisplaySize(long bytes)
        {
            if (bytes >= 1024 * 1024) return (bytes / (1024f * 1024f)).ToString("f2") + "MB";
            if (bytes >= 1024) return (bytes / 1024f).ToString("f2") + "KB";
            return bytes + "B";
        }

        public static string GetDisplaySpeed(float bytesPerSecond)
        {
            return GetDisplaySize((long)bytesPerSecond) + "/s";
        }

        // Null when url can be downloaded to path under name; otherwise what stands in the way.
        public static Exception CheckDownload(string url, string name, string path)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                return new ArgumentException("not an http url: " + url);
            if (string.IsNullOrEmpty(name) || shared.items.Exists(item => item.name == name))
                return new ArgumentException("no name, or already queued: " + name);
            if (string.IsNullOrEmpty(path))
                return new ArgumentException("no path for " + name);
            return null;
        }

        // Queues url to be saved at path (the file's full path), and starts the shared downloader.
        public static Exception AddDownload(string url, string name, string path)
        {
            var error = CheckDownload(url, name, path);
            if (error != null) return error;
            shared.Add(url, path, -1, name);
            shared.Start();
            return null;
        }

        public static void ResetDownloads()
        {
            shared.Clear();
        }
    }
}
