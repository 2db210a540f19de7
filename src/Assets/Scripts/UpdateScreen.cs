/*
 * Runs the startup update check for a Unity client and then hands control to the login and guide
 * flow. Start begins the VersionConfigUpdate coroutine. That coroutine picks a local version
 * config from the one bundled in StreamingAssets and one cached on disk, then fetches a remote
 * config from a rotating list of URLs. Depending on the platform and version codes, it offers a
 * full APK download through InstallApk, starts an asset-bundle patch through CheckUpdate and
 * StartUpdate, or finishes at once. Patched files land in a cache folder and CopyFileToRealPath
 * moves them into place. Every path, including the close button and declined dialogs, ends in
 * OnComplete.
 */
using Amblyopia;
using libx;
using Newtonsoft.Json;
using Scripts.Configuration;
using JALRERA.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Scripts.Login.Control;

namespace libx
{
    /// <summary>
    /// This behaviour is attached to the main panel. Allows to update game files.
    /// </summary>
    public class UpdateScreen : MonoBehaviour
    {
        /// <summary>
        /// Bar filled by OnProgress; it is driven by the APK download, the patch download and the
        /// file move in turn.
        /// </summary>
        public Slider progressBar;
        /// <summary>
        /// Status line written through OnMessage, which checks that the reference is set before
        /// writing.
        /// </summary>
        public Text progressText;
        /// <summary>
        /// Shown only once StartUpdate has measured a pending patch; clicking it wires the
        /// Downloader callbacks and starts the download.
        /// </summary>
        public Button startUpdateButton;
        /// <summary>
        /// Shown when the network is unreachable or version download fails; clicking it reruns
        /// StartUpdate.
        /// </summary>
        public Button reConnectButton;
        /// <summary>
        /// Hidden for a forced APK update, a forced hotfix, or while files are being moved into
        /// place; otherwise it cancels any running download and calls OnComplete.
        /// </summary>
        public Button closeButton;

        //update data
        public static string UpdateTxtDataStr = "";
        /// <summary>
        /// Shows the update notes; FixedUpdate copies the downloaded notes into it whenever it is
        /// empty.
        /// </summary>
        public Text UpdateText;
        /// <summary>
        /// Percentage label; APK progress uses up to two decimals, patch progress is floored to a
        /// whole percent.
        /// </summary>
        public Text rateText;

        LoginView loginView;
        /// <summary>
        /// Patch downloader that Assets.DownloadAll supplies through its out parameter in
        /// StartUpdate; the close button clears and drops it.
        /// </summary>
        Downloader handler;

        /// <summary>
        /// Unity player class and its current activity, read only on Android, used to initialise
        /// the native tool object.
        /// </summary>
        AndroidJavaClass androidJavaClass;
        AndroidJavaObject androidJavaObject;
        /// <summary>
        /// Native helper instance, created only on Android; InstallApk calls its installApk method
        /// to install the downloaded package.
        /// </summary>
        AndroidJavaClass customToolClass;
        AndroidJavaObject customToolObject;

        /// <summary>
        /// Selects the config URL in VersionConfigUpdate by urlIndex % 3 (0 → Url, 1 → UrlA, 2 →
        /// UrlB); it grows by one per failed fetch and resets to 0 after the reconnect prompt.
        /// </summary>
        private int urlIndex;

        /// <summary>
        /// Config read from StreamingAssets, or built from the inline JSON when that read fails.
        /// </summary>
        private VersionConfig defaultVersionConfig;
        /// <summary>
        /// The newer of the cached and bundled configs by Version; a tie goes to the cached one.
        /// </summary>
        private VersionConfig mLocalVersionConfig;
        /// <summary>
        /// Remote config; its version codes decide between an APK update, a patch, or going
        /// straight on.
        /// </summary>
        private VersionConfig mNetVersionConfig;

        /// <summary>
        /// Live APK request, kept in a field so the close button and RepeatDownload can abort and
        /// dispose it mid-transfer.
        /// </summary>
        private UnityWebRequest mDownloadAPKUnityWebRequest;
        /// <summary>
        /// Handle of the running InstallApk coroutine, so it can be stopped before a retry or on
        /// close.
        /// </summary>
        private Coroutine mDownloadAPKCoroutine;

        void Start()
        {

            // Cancels every kind of download in progress before completing. Setting onFinished to
            // null keeps a late finish from starting CopyFileToRealPath.
            closeButton.onClick.AddListener(() =>
            {
                if (handler != null)
                {
                    handler.Clear();
                    handler.onFinished = null;
                    handler = null;
                }
                if (mDownloadAPKCoroutine != null)
                {
                    StopCoroutine(mDownloadAPKCoroutine);
                    mDownloadAPKCoroutine = null;
                }
                if (mDownloadAPKUnityWebRequest != null)
                {
                    mDownloadAPKUnityWebRequest.Abort();
                    mDownloadAPKUnityWebRequest.Dispose();
                    mDownloadAPKUnityWebRequest = null;
                }
                OnComplete();
            });

            // Any exception while binding the Java classes is swallowed, so on failure
            // customToolObject stays null and the rest of Start still runs.
            if (Application.platform == RuntimePlatform.Android)//如果是安卓运行
            {
                try
                {
                    androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

                    customToolClass = new AndroidJavaClass("com.unity.Tools.UTool");
                    customToolObject = customToolClass.CallStatic<AndroidJavaObject>("instance");
                    customToolObject.Call("Init", androidJavaObject);
                }
                catch (Exception ex)
                {
                }
            }

            // The config check runs as a coroutine. The enumerator stored on LoginController is a
            // separate instance from the one started on the next line.
            LoginController.Instance.updateConfig = VersionConfigUpdate();
            StartCoroutine(VersionConfigUpdate());
        }

        /// <summary>
        /// Update notes arrive asynchronously from LoadUpdateTxtData, so this polls and copies the
        /// static text in once the label is still empty.
        /// </summary>
        void FixedUpdate()
        {
            if (UpdateText.text == "")
            {
                UpdateText.text = UpdateTxtDataStr;
            }
        }

        /// <summary>
        /// Downloads the update-notes file, decodes it as UTF-8 and stores it in the static
        /// UpdateTxtDataStr. On error nothing is stored and the notes stay as they were.
        /// </summary>
        IEnumerator LoadUpdateTxtData(string urlPath)
        {
            using WWW www = new WWW(urlPath);
            yield return www;
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                byte[] results = www.bytes;
                UTF8Encoding utf8 = new UTF8Encoding();
                string text = utf8.GetString(results);
                UpdateTxtDataStr = text;
                Debug.Log("***************************StringMessage：" + text);
            }
        }

        /// <summary>
        /// Counts failed APK downloads for this screen; it is never reset, so the choice of dialog
        /// depends on the total so far.
        /// </summary>
        private int repeatDownloadCount;

        /// <summary>
        /// Handles a failed APK download by tearing down the request and coroutine, then asking the
        /// user what to do. The first three failures (count 1 to 3) offer a retry from the backup
        /// URL. From the fourth on, the dialog offers the official web download page instead.
        /// Choosing close always goes to OnComplete.
        /// </summary>
        private void RepeatDownload()
        {
            repeatDownloadCount++;
            if (mDownloadAPKCoroutine != null)
            {
                StopCoroutine(mDownloadAPKCoroutine);
                mDownloadAPKCoroutine = null;
            }
            if (mDownloadAPKUnityWebRequest != null)
            {
                mDownloadAPKUnityWebRequest.Abort();
                mDownloadAPKUnityWebRequest.Dispose();
                mDownloadAPKUnityWebRequest = null;
            }
            if (repeatDownloadCount > 3)
            {
                MessageBox.Show("新版本", "更新错误\n可能是网络问题，请单击“官网下载”进行下载，如果放弃本次更新，请单击“关闭”", (ok) =>
                {
                    if (ok)
                    {
                        Application.OpenURL("http://www.vendor.example/downsy.jsp");
                    }
                    else
                    {
                        OnComplete();
                    }
                }, "官网下载", "关闭");
            }
            else
            {
                MessageBox.Show("新版本", "更新错误\n可能是网络问题，请单击“重新加载”再试一次，如果放弃本次更新，请单击“关闭”", (ok) =>
                {
                    if (ok)
                    {
                        // Retries use ApkDownloadUrlBackups from the remote config, which is the
                        // same URL the first attempt used.
                        string apkUrl = mNetVersionConfig.Config.Apk.ApkDownloadUrlBackups;
                        mDownloadAPKCoroutine = StartCoroutine(InstallApk(apkUrl));
                    }
                    else
                    {
                        OnComplete();
                    }
                }, "重新加载", "关闭");
            }
        }

        //协程 下载并安装apk
        public IEnumerator InstallApk(string apkUrl)
        {
            // Downloads the APK to BaseDataPath/Update.apk with progress shown each frame, then on
            // success clears cached bundles, the cached config and the saved version before
            // calling the native installer. A request error, or a body of 1024 bytes or less, goes
            // to RepeatDownload instead.
            LoginController.Instance.ShowHotfix();
            startUpdateButton.gameObject.SetActive(false);
            // A ForceUpdate of 1 in the active config removes the close button, so the download
            // cannot be skipped.
            if (Assets.VersionConfig.Config.Apk.ForceUpdate == 1)
            {
                closeButton.gameObject.SetActive(false);
            }
            progressText.text = "";
            OnMessage("正在下载安装文件，请稍后...");


            // Any earlier Update.apk is deleted first so DownloadHandlerFile writes a fresh file.
            string path = GlobalController.Instance.BaseDataPath + "Update.apk";
            Debug.Log("download path:" + path);
            //使用系统原生API删除文件
            if (File.Exists(path)) File.Delete(path);
            //下载apk

            using (mDownloadAPKUnityWebRequest = UnityWebRequest.Get(apkUrl))
            {
                mDownloadAPKUnityWebRequest.downloadHandler = new DownloadHandlerFile(path);
                mDownloadAPKUnityWebRequest.SendWebRequest();
                while (!mDownloadAPKUnityWebRequest.isDone)
                {
                    OnProgress(mDownloadAPKUnityWebRequest.downloadProgress);
                    // For example, a progress of 0.4567 shows as "45.67%".
                    rateText.text = (mDownloadAPKUnityWebRequest.downloadProgress * 100).ToString("0.##") + "%";
                    yield return null;
                }

                if (mDownloadAPKUnityWebRequest.error != null)
                {
                    Debug.LogError("request.error:" + mDownloadAPKUnityWebRequest.error + ",url:" + mDownloadAPKUnityWebRequest.url);
                    RepeatDownload();
                }
                else
                {
                    Debug.Log("下载结束");
                    // A very small body is treated as a failed download, so it is never handed to
                    // the installer.
                    if (mDownloadAPKUnityWebRequest.downloadedBytes <= 1024)//如果下载的小于1KB
                    {
                        RepeatDownload();
                        yield break;
                    }
                    OnMessage("写文件完成，即将开始安装，请稍后...");
                    OnProgress(1);
                    yield return null;
                    // Downloaded bundles and the cached Configuration.json are removed so that the
                    // newly installed package starts from its bundled config.
                    RemoveAllBundles();
                    if (File.Exists(GlobalController.Instance.BaseDataPath + "/Configuration.json"))
                    {
                        File.Delete(GlobalController.Instance.BaseDataPath + "/Configuration.json");
                    }
                    //删除缓存
                    Assets.DelCurrentVersion();

                    // Waits one second before calling the installer. The fields are cleared first
                    // so a later close does not abort an already finished request.
                    yield return new WaitForSeconds(1);
                    mDownloadAPKCoroutine = null;
                    mDownloadAPKUnityWebRequest?.Dispose();
                    mDownloadAPKUnityWebRequest = null;
                    //执行安装apk
                    customToolObject.Call("installApk", path);
                }
            }
        }

        /// <summary>
        /// Decides which config is local, fetches the remote config, and branches to an APK update,
        /// a patch or completion. Each failed fetch restarts this coroutine with the next URL.
        /// </summary>
        IEnumerator VersionConfigUpdate()
        {

            string internalVersion = "";

            string jsonStr = String.Empty;

            string versionConfigPath = "";

            //如果是 android平台的话 StreamingAssets 目录是一个jar包
            if (Application.platform == RuntimePlatform.Android)
            {
                //如果是 Android 平台的 StreamingAssets 路径会有jar后缀 只能使用WWW才能读取  
                versionConfigPath = "file:///" + Application.streamingAssetsPath + "/" + "Configuration.json";
            }
            else
            {
                //iphone或者其他平台  
                versionConfigPath = "file:///" + Application.streamingAssetsPath + "/" + "Configuration.json";
            }

            Debug.Log("streamingAssetsPath:" + Application.streamingAssetsPath);
            Debug.Log("versionConfigPath:" + versionConfigPath);

            string strDefaultVersionConfig = "";
            using UnityWebRequest defaultVersionConfigRequest = UnityWebRequest.Get(versionConfigPath);
            yield return defaultVersionConfigRequest.SendWebRequest();
            // Both the error string and the network/HTTP flags must show success before the
            // bundled file's text is used.
            if (string.IsNullOrWhiteSpace(defaultVersionConfigRequest.error) && !defaultVersionConfigRequest.isNetworkError && !defaultVersionConfigRequest.isHttpError)
            {
                strDefaultVersionConfig = defaultVersionConfigRequest.downloadHandler.text;
                Debug.Log("default versionConfigText:" + strDefaultVersionConfig);
            }
            else
            {
                // Falls back to an inline default config when the StreamingAssets file cannot be
                // read.
                Debug.Log(defaultVersionConfigRequest.error.ToString() + "...ERROR");

                var textBuilder = new System.Text.StringBuilder();
                textBuilder.Append("{");
                textBuilder.Append("    \"Version\": 6400,");
                textBuilder.Append("    \"Url\": \"http://download.vendor.example/updates/Amblyopia/Configuration.json\",");
                textBuilder.Append("    \"UrlA\": \"http://download.vendor.example/updates/Amblyopia/Configuration.json\",");
                textBuilder.Append("    \"UrlB\": \"http://download.vendor.example/updates/Amblyopia/Configuration.json\",");
                textBuilder.Append("    \"Config\": {");
                textBuilder.Append("        \"Host\": \"203.0.113.10\",");
                textBuilder.Append("        \"Port\": 8009,");
                textBuilder.Append("        \"HotfixDownloadUrl\": \"http://download.vendor.example/updates/Amblyopia/\",");
                textBuilder.Append("        \"HotfixContentDownloadUrl\": \"http://download.vendor.example/updates/Amblyopia/UpdateContext/UpdateData.txt\",");
                textBuilder.Append("        \"AppVersion\": \"01.00.64\",");
                textBuilder.Append("        \"AppSubVersion\": \"01.00.64.00\",");
                textBuilder.Append("		   \"HotfixBundleCode\":64.00,");
                textBuilder.Append("        \"Apk\": {");
                textBuilder.Append("            \"AppVersionCode\": 65,");
                textBuilder.Append("            \"ForceUpdate\": 0,");
                textBuilder.Append("            \"UpdateMsg\": \"更新内容：\\u000d\\u000a修复已知问题。\",");
                textBuilder.Append("            \"ApkDownloadUrl\": \"http://download.vendor.example/updates/Amblyopia/Amblyopia\"");
                textBuilder.Append("        }");
                textBuilder.Append("    }");
                textBuilder.Append("}");
                strDefaultVersionConfig = textBuilder.ToString();
                textBuilder.Clear();
            }

            // Deserialising the bundled config is what fills in defaultVersionConfig.
            defaultVersionConfig = JsonConvert.DeserializeObject<VersionConfig>(strDefaultVersionConfig);

            // A blank AppSubVersion is stored as an empty string.
            Amblyopia.Tool.APPSubVersion = string.IsNullOrWhiteSpace(defaultVersionConfig.Config.AppSubVersion) ? "" : defaultVersionConfig.Config.AppSubVersion;

            // Records the package version that the cached bundles belong to. If the file is
            // missing, or holds an older version than the bundled config, the downloaded bundles
            // are wiped and the bundled version is written.
            string pathAPKDefaultVersion = GlobalController.Instance.BaseDataPath + "/" + "apk_default_version.json";
            Debug.Log(pathAPKDefaultVersion);
            if (File.Exists(pathAPKDefaultVersion))
            {
                Debug.Log("file exist pathAPKDefaultVersion");
                var tempBaseDataPathAPKVersionData = JsonConvert.DeserializeObject<APKDefaultVersion>(File.ReadAllText(pathAPKDefaultVersion));
                Debug.Log("tempBaseDataPathAPKVersionData.Version:" + tempBaseDataPathAPKVersionData.Version + ",defaultVersionConfig.Config.AppVersion:" + defaultVersionConfig.Config?.AppVersion);
                // System.Version compares field by field, so "01.00.64" parses as 1.0.64 and is
                // below 1.0.65.
                var tempBaseDataPathAPKVersion = new Version(tempBaseDataPathAPKVersionData.Version);
                var assetStreamingVersion = new Version(defaultVersionConfig.Config?.AppVersion);
                Debug.Log("tempBaseDataPathAPKVersion:" + tempBaseDataPathAPKVersionData.Version + ",assetStreamingVersion" + defaultVersionConfig.Config?.AppVersion);
                if (tempBaseDataPathAPKVersion < assetStreamingVersion)
                {
                    Debug.Log("缓存版本小于母包版本，删除缓存bundles");
                    RemoveAllBundles();
                    {
                        APKDefaultVersion APKDefaultVersion = new APKDefaultVersion();
                        APKDefaultVersion.SetData(defaultVersionConfig.Config?.AppVersion);
                        Debug.Log("把母包版本号写入缓存目录" + defaultVersionConfig.Config?.AppVersion);
                        if (!Directory.Exists(GlobalController.Instance.BaseDataPath)) Directory.CreateDirectory(GlobalController.Instance.BaseDataPath);
                        TxtTool.GetInstance.WriteTxt(pathAPKDefaultVersion, JsonConvert.SerializeObject(APKDefaultVersion));
                    }
                }
            }
            else
            {
                Debug.Log("缓存目录无版本文件，删除缓存bundles");
                RemoveAllBundles();
                {
                    APKDefaultVersion APKDefaultVersion = new APKDefaultVersion();
                    APKDefaultVersion.SetData(defaultVersionConfig.Config?.AppVersion);
                    Debug.Log("把母包版本号写入缓存目录" + defaultVersionConfig.Config?.AppVersion);
                    if (!Directory.Exists(GlobalController.Instance.BaseDataPath)) Directory.CreateDirectory(GlobalController.Instance.BaseDataPath);
                    TxtTool.GetInstance.WriteTxt(pathAPKDefaultVersion, JsonConvert.SerializeObject(APKDefaultVersion));
                }
            }
            // A cached config wins only if its Version is at least the bundled one; otherwise a
            // newer package overrides stale cached settings.
            VersionConfig cacheVersionConfig = null;
            string path = GlobalController.Instance.BaseDataPath + "/" + "Configuration.json";
            if (File.Exists(path))
            {
                strDefaultVersionConfig = File.ReadAllText(path);
                Debug.Log("BaseDataPath:" + GlobalController.Instance.BaseDataPath + ",versionConfigText:" + strDefaultVersionConfig);
                cacheVersionConfig = JsonConvert.DeserializeObject<VersionConfig>(strDefaultVersionConfig);

                if (cacheVersionConfig.Version >= defaultVersionConfig.Version)
                {
                    mLocalVersionConfig = cacheVersionConfig;
                }
                else
                {
                    mLocalVersionConfig = defaultVersionConfig;
                }
                Debug.Log("mLocalVersionConfig AppVersion:" + mLocalVersionConfig.Config.AppVersion + ",cacheVersionConfig:" + cacheVersionConfig.Config.AppVersion + ",defaultVersionConfig:" + defaultVersionConfig.Config.AppVersion);
            }
            else
            {
                mLocalVersionConfig = defaultVersionConfig;
            }

            Debug.Log(string.Format("mLocalVersionConfig AppVersion:{0},mLocalVersionConfig:{1}", mLocalVersionConfig.Config.AppVersion, mLocalVersionConfig));
            // Publishes the local config version and app version before the network request, so
            // the login screen shows them even if the fetch fails.
            Amblyopia.Tool.ConfigVersion = mLocalVersionConfig.Version.ToString();
            LoginController.Instance.SetVersionText(mLocalVersionConfig.Config.AppVersion);

            GlobalController.Instance.ShowLoading("正在同步服务器配置文件");

            // Rotates across the three URLs. For example, urlIndex 4 gives 4 % 3 = 1 and selects
            // UrlA. An empty choice falls back to Url.
            string strUrl = urlIndex % 3 == 0 ? mLocalVersionConfig.Url : (urlIndex % 3 == 1 ? mLocalVersionConfig.UrlA : mLocalVersionConfig.UrlB);
            if (strUrl == "")
            {
                strUrl = mLocalVersionConfig.Url;
            }
            using UnityWebRequest request = UnityWebRequest.Get(strUrl);

            yield return request.SendWebRequest();

            GlobalController.Instance.HideLoading();

            // On failure the cached config and li.xml are deleted so the next attempt starts from
            // the bundled config. The fetch is retried automatically while urlIndex is 0 to 3,
            // which is five attempts in all before the reconnect prompt appears.
            if (request.isNetworkError || request.isHttpError)
            {
                Debug.LogError("request.error:" + request.error + ",url:" + request.url);
                //如果下载失败那么把缓存的配置删除掉
                if (File.Exists(GlobalController.Instance.BaseDataPath + "/" + "Configuration.json"))
                    File.Delete(GlobalController.Instance.BaseDataPath + "/" + "Configuration.json");
                if (File.Exists(GlobalController.Instance.BaseDataPath + "/" + "li.xml"))
                    File.Delete(GlobalController.Instance.BaseDataPath + "/" + "li.xml");
                if (urlIndex > 3)
                {
                    Alert.Instance.ShowReconnect(() =>
                    {
                        //如果下载失败那么把缓存的配置删除掉
                        if (File.Exists(GlobalController.Instance.BaseDataPath + "/" + "Configuration.json"))
                            File.Delete(GlobalController.Instance.BaseDataPath + "/" + "Configuration.json");
                        if (File.Exists(GlobalController.Instance.BaseDataPath + "/" + "li.xml"))
                            File.Delete(GlobalController.Instance.BaseDataPath + "/" + "li.xml");
                        StartCoroutine(VersionConfigUpdate());
                    }, null);
                    // Reset so the next round of attempts starts from Url again.
                    urlIndex = 0;
                }
                else
                {
                    urlIndex++;
                    StartCoroutine(VersionConfigUpdate());
                }
            }
            else
            {
                Debug.Log("UnityWebRequest net text:" + request.downloadHandler.text);
                mNetVersionConfig = JsonConvert.DeserializeObject<VersionConfig>(request.downloadHandler.text);
                // The higher Version becomes the active Assets.VersionConfig; its
                // HotfixDownloadUrl becomes the patch source.
                if (mNetVersionConfig.Version > mLocalVersionConfig.Version)
                {
                    Assets.VersionConfig = mNetVersionConfig;
                }
                else
                {
                    Assets.VersionConfig = mLocalVersionConfig;
                }
                Assets.downloadURL = Assets.VersionConfig.Config.HotfixDownloadUrl;
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // Only Android compares AppVersionCode to offer a full package update; iOS
                    // always goes on to the patch check.
                    if (Application.platform == RuntimePlatform.Android && mNetVersionConfig.Config.Apk.AppVersionCode > mLocalVersionConfig.Config.Apk.AppVersionCode)
                    {
                        UpdateText.text = mNetVersionConfig.Config.Apk.UpdateMsg;
                        MessageBox.Show("新版本", "发现新版本，是否需要下载？", (download) =>
                        {
                            if (download)
                            {
                                string apkUrl = mNetVersionConfig.Config.Apk.ApkDownloadUrlBackups;
                                mDownloadAPKCoroutine = StartCoroutine(InstallApk(apkUrl));
                            }
                            else
                            {
                                OnComplete();
                            }
                        }, "立即下载", Assets.VersionConfig.Config.Apk.ForceUpdate == 1 ? "" : "下次下载");
                    }
                    else
                    {
                        // A missing buildInVersions.bundle forces a patch check even when the
                        // version codes match, and so does a reset requested on LoginController.
                        bool hadFile = File.Exists(string.Format("{0}buildInVersions.bundle", Assets.updatePath));

                        Debug.Log(string.Format("netVersionConfig HotfixBundleCode:{0},mLocalVersionConfig HotfixBundleCode:{1},hadFile:{2}", mNetVersionConfig.Config.HotfixBundleCode, mLocalVersionConfig.Config.HotfixBundleCode, hadFile));
                        if (mNetVersionConfig.Config.HotfixBundleCode > mLocalVersionConfig.Config.HotfixBundleCode || !hadFile || LoginController.Instance.IsReset)
                        {
                            LoginController.Instance.IsReset = false;
                            StartCoroutine(LoadUpdateTxtData(Assets.VersionConfig.Config.HotfixContentDownloadUrl));
                            CheckUpdate();
                        }
                        else
                        {
                            // With no patch needed, a newer remote config is still cached so the
                            // next launch's local Version is current.
                            if (mNetVersionConfig.Version > mLocalVersionConfig.Version)
                            {
                                TxtTool.GetInstance.WriteTxt(GlobalController.Instance.BaseDataPath + "/Configuration.json", JsonConvert.SerializeObject(mNetVersionConfig));
                            }
                            OnComplete();
                        }
                    }
                }
                else
                {
                    // On desktop platforms a first command-line argument of 1 skips the patch step
                    // entirely; a missing or non-numeric argument counts as 0.
                    string command = System.Environment.CommandLine;
                    Debug.Log("CommandLine:" + command);
                    string[] args = System.Environment.GetCommandLineArgs();
                    foreach (string arg in args)
                    {
                        Debug.Log("CommandLineArgs arg:" + arg);
                    }
                    int currentType = 0;
                    if (args.Length > 1 && int.TryParse(args[1], out int type))
                    {
                        currentType = type;
                    }
                    //0：正常 1：下载安装包
                    if (currentType == 1)
                    {
                        OnComplete();
                    }
                    else
                    {
                        bool hadFile = File.Exists(string.Format("{0}buildInVersions.bundle", Assets.updatePath));

                        Debug.Log(string.Format("netVersionConfig HotfixBundleCode:{0},mLocalVersionConfig HotfixBundleCode:{1},hadFile:{2}", mNetVersionConfig.Config.HotfixBundleCode, mLocalVersionConfig.Config.HotfixBundleCode, hadFile));
                        if (mNetVersionConfig.Config.HotfixBundleCode > mLocalVersionConfig.Config.HotfixBundleCode || !hadFile || LoginController.Instance.IsReset)
                        {
                            LoginController.Instance.IsReset = false;
                            StartCoroutine(LoadUpdateTxtData(Assets.VersionConfig.Config.HotfixContentDownloadUrl));
                            CheckUpdate();
                        }
                        else
                        {
                            if (mNetVersionConfig.Version > mLocalVersionConfig.Version)
                            {
                                TxtTool.GetInstance.WriteTxt(GlobalController.Instance.BaseDataPath + "/Configuration.json", JsonConvert.SerializeObject(mNetVersionConfig));
                            }
                            OnComplete();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepares the patch UI and starts StartUpdate. It also adds listeners to the start and
        /// reconnect buttons, and these add up if this method runs more than once.
        /// </summary>
        void CheckUpdate()
        {
            rateText.gameObject.SetActive(false);
            startUpdateButton.gameObject.SetActive(false);
            reConnectButton.gameObject.SetActive(false);
            UpdateText.text = string.Empty;
            // Removes before adding so repeated calls keep a single reachability subscription.
            NetworkMonitor.Instance.onReachabilityChanged -= OnReachablityChanged;
            NetworkMonitor.Instance.onReachabilityChanged += OnReachablityChanged;

            StartUpdate();

            startUpdateButton.onClick.AddListener(() =>
            {
                startUpdateButton.gameObject.SetActive(false);
                rateText.gameObject.SetActive(true);
                UpdateText.text = UpdateTxtDataStr;
                // For example, progress 512 of size 2048 gives 25% on the bar and in the label.
                // Completion hands off to CopyFileToRealPath.
                handler.onUpdate += (progress, size, speed) =>
                {
                    OnMessage(string.Format("下载中...{0}/{1}, 速度：{2}", Downloader.GetDisplaySize(progress), Downloader.GetDisplaySize(size), Downloader.GetDisplaySpeed(speed)));
                    OnProgress(progress * 1f / size);
                    string rate = Math.Floor(progress * 1f / size * 100).ToString() + "%";
                    rateText.text = rate;
                };
                handler.onFinished += () =>
                {
                    StartCoroutine(CopyFileToRealPath());
                };
                handler.Start();
            });

            reConnectButton.onClick.AddListener(() =>
            {
                reConnectButton.gameObject.SetActive(false);
                StartUpdate();
            });

            // A HotfixForceUpdate of 1 hides the close button; a null Config leaves it visible.
            if (mNetVersionConfig.Config != null && mNetVersionConfig.Config.HotfixForceUpdate == 1)
            {
                closeButton.gameObject.SetActive(false);
            }
            else
            {
                closeButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Moves each downloaded file from UpdateCachePath to the same relative path under
        /// updatePath, replacing any existing file. It yields on every even index to keep the UI
        /// responsive. After the last file it deletes the cache folder, saves the remote config and
        /// the current version, and completes. With no files the loop never runs and none of these
        /// steps happen.
        /// </summary>
        IEnumerator CopyFileToRealPath()
        {
            closeButton.gameObject.SetActive(false);
            List<FileSystemInfo> oriFoldList = new List<FileSystemInfo>();
            // Backslashes are normalised so the prefix Replace on each file's full name removes
            // the cache root cleanly.
            string oriFoldPath = Assets.UpdateCachePath.Replace("\\", "/");
            string targetFoldPath = Assets.updatePath.Replace("\\", "/");
            Assets.GetFoldFileInfos(Assets.UpdateCachePath, ref oriFoldList);
            int total = oriFoldList.Count;
            string orifileName = string.Empty;
            string targetPath = string.Empty;
            float progress = 0;
            string imgProgressRate = string.Empty;
            for (int i = 0; i < total; i++)
            {
                if (i % 2 == 0)
                {
                    yield return new WaitForEndOfFrame();
                }
                var fileFullName = oriFoldList[i].FullName.Replace("\\", "/");
                orifileName = fileFullName.Replace(oriFoldPath, "");
                // Progress runs from 0 up to (total-1)/total; with 4 files it shows 0, 25%, 50%
                // and 75%.
                progress = i * 1.0f / total;
                OnProgress(progress);
                rateText.text = (progress * 100).ToString("0.##") + "%";
                OnMessage("正在同步文件" + orifileName);
                targetPath = targetFoldPath + orifileName;
                if (File.Exists(targetPath)) File.Delete(targetPath);
                File.Move(fileFullName, targetPath);
                if (i == total - 1)
                {
                    Directory.Delete(oriFoldPath, true);
                    TxtTool.GetInstance.WriteTxt(GlobalController.Instance.BaseDataPath + "/Configuration.json", JsonConvert.SerializeObject(mNetVersionConfig));
                    Assets.SaveCurrentVersion();
                    LoginController.Instance.SetVersionText(Assets.VersionConfig.Config.AppVersion);
                    OnComplete();
                }
            }
        }

        /// <summary>
        /// Deletes every file under updatePath, recursively, except .meta files and any file whose
        /// name contains buildInVersions.bundle.
        /// </summary>
        void RemoveAllBundles()
        {
            var path = Assets.updatePath;
            if (Directory.Exists(path))
            {
                var allBundles = new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories);
                Debug.Log(allBundles.Length);
                for (var i = 0; i < allBundles.Length; i++)
                {
                    if (!allBundles[i].Name.EndsWith(".meta") && !allBundles[i].Name.Contains("buildInVersions.bundle"))
                    {
                        string fileName = allBundles[i].FullName;
                        Debug.Log(fileName);
                        File.Delete(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Only the loss of the network is reported; regaining it changes nothing here.
        /// </summary>
        void OnReachablityChanged(NetworkReachability reachability)
        {
            if (reachability == NetworkReachability.NotReachable)
            {
                OnMessage("网络错误,重新连接中。。。");
            }
        }

        void OnProgress(float progress)
        {
            progressBar.value = progress;
        }

        void OnMessage(string msg)
        {
            if (progressText)
                progressText.text = msg;
        }

        public void About()
        {
            var request = Assets.LoadAsset(R.GetPrefab("AboutScreen"), typeof(GameObject));
            var t = request.asset as GameObject;
            var go = Instantiate(t);
            go.name = t.name;
            request.Require(go);
            go.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                DestroyImmediate(go);
            });
        }

        /// <summary>
        /// When offline it shows a retry or quit dialog. Otherwise it downloads the version list;
        /// on error it offers reconnect. On success DownloadAll fills handler and returns true when
        /// there is something to fetch, in which case the size is shown and the user must press
        /// start. If there is nothing to fetch, it completes.
        /// </summary>
        public void StartUpdate()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                startUpdateButton.gameObject.SetActive(false);
                reConnectButton.gameObject.SetActive(true);
                MessageBox.Show("提示", "请检查网络连接状态", (retry) =>
                {
                    if (retry)
                    {
                        StartUpdate();
                    }
                    else
                    {
                        Quit();
                    }
                }, "重试", "退出");
            }
            else
            {
                Assets.DownloadVersions((error) =>
                {
                    if (!string.IsNullOrEmpty(error))
                    {
                        Debug.Log("有问题----");
                        Alert.Instance.ShowReconnect(() =>
                        {
                            StartUpdate();
                        }, () =>
                        {
                            Quit();
                        });
                        reConnectButton.gameObject.SetActive(true);
                    }
                    else
                    {
                        if (Assets.DownloadAll(Assets.patches4Init, out handler))
                        {
                            LoginController.Instance.CloseText();
                            LoginController.Instance.ShowHotfix();
                            long size = handler.size;
                            string message = string.Format("发现内容更新，总计需要下载 {0} 内容。", Downloader.GetDisplaySize(size));
                            UpdateText.text = UpdateTxtDataStr;
                            OnMessage(message);
                            reConnectButton.gameObject.SetActive(false);
                            startUpdateButton.gameObject.SetActive(true);
                        }
                        else
                        {
                            OnComplete();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Ends the update step. Progress is left at 0.99, login is enabled, the hotfix panel is
        /// hidden and the guide flags are loaded before the guide's start screen is shown.
        /// </summary>
        void OnComplete()
        {
            OnProgress(0.99f);
            OnMessage("更新完成");
            LoginController.Instance.EnableLogin();
            LoginController.Instance.HideHotfix();

            //直接加载至登录界面
            GlobalController.Instance.isStartGuide = GuideDataFactory.Instance.LoadGuideData().isStartGuide;
            GlobalController.Instance.isFuseGuide = GuideDataFactory.Instance.LoadGuideData().isFuseGuide;
            GuideController.Instance.ShowStart(1, false);
        }

        /// <summary>
        /// Unsubscribes so the network monitor does not call back into a destroyed screen.
        /// </summary>
        private void OnDestroy()
        {
            NetworkMonitor.Instance.onReachabilityChanged -= OnReachablityChanged;
        }

        /// <summary>
        /// Closes the logger first, then kills the process outright rather than going through
        /// Application.Quit.
        /// </summary>
        public void Quit()
        {
            LoggerTool.Close();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
