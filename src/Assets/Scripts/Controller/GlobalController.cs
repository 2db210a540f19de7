/*
 * Acts as the app-wide singleton component that holds session state, plays UI sounds, shows a
 * timed loading overlay and starts scene loads. Awake publishes Instance, keeps the Common object
 * across scenes, prepares the data folder and creates the empty caches; Start spins the loading
 * icon and begins the FPS readout. Most state sits in public fields or in properties whose setters
 * log the old and new values. FixedUpdate drives three timers at once: the FPS sample window, the
 * overlay's five-second auto-hide and the reconnect wait that calls NetHelper after ten seconds. A
 * type 0 call with the default argument resets the page and guide-index caches.
 */
using Amblyopia;
using Custom;
using DG.Tweening;
using Photon.Chat;
using Photon.Pun;
using Scripts.Entity;
using Scripts.Login.Control;
using Scripts.NetWork;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GlobalController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so if more than one instance wakes, the last one
    /// to wake wins.
    /// </summary>
    public static GlobalController Instance;
    public AudioSource MusicSource;
    public AudioSource SoundSource;
    public GameObject LoadingLayer;
    public Text LogText;
    public Text RuntimeMsgText;

    /// <summary>
    /// Filled by InitBaseDataPath in Awake and ends with a slash, so callers can append file names
    /// directly.
    /// </summary>
    public string BaseDataPath;
    public bool IsLogin = false;
    public UserState UserState;
    public UserProfile UserProfile;
    public UserInfo UserInfo;
    public ClinicInfo ClinicInfo;
    public ParamSetting paramSetting;
    public GameInfo GameInfo;
    public GaborData GameGaborInfo;
    public string GameGaborFilterInfo = string.Empty;
    public string GameGaborFilterArg = string.Empty;
    public int TargetTypeId = -1;
    private int mTargetDirId=-1;
    public Dictionary<uint, List<UserGame>> AllUserGame;
    List<UserTrain> mAllTrainList;
    /// <summary>
    /// Each assignment logs the count and then every entry's ToString, so a large list writes one
    /// log line per item; assigning null logs once and stores null.
    /// </summary>
    public List<UserTrain> AllTrainList
    {
        get
        {
            return mAllTrainList;
        }
        set
        {
            mAllTrainList = value;
            if (mAllTrainList != null)
            {
                int tCount = mAllTrainList.Count;
                Debug.Log($"AllTrainList set count:{tCount}");
                for (int i = 0; i < tCount; i++)
                {
                    Debug.Log($"i:{i},{mAllTrainList[i].ToString()}");
                }
            }
            else
            {
                Debug.Log($"AllTrainList set to null");
            }
        }
    }
    public int TargetDirId
    {
        get
        {
            return mTargetDirId;
        }
        set
        {
            Debug.Log($"TargetDirId old:{mTargetDirId},new:{value}");
            mTargetDirId = value;
        }
    }

    float timeOutLine = 5;
    public OpenIdData IsHaveOpenId = null;

    public MsgInfo msgInfo;
    public List<UserGame> UserGames;
    public bool IsGameCheck = false;
    int mCurrentDirc = 0;
    /// <summary>
    /// Unlike the other wrapped fields, the getter also logs, so every read writes a line to the
    /// Unity log.
    /// </summary>
    public int CurrrentDirc
    {
        get
        {
            Debug.Log($"CurrrentDirc==>{mCurrentDirc}");
            return mCurrentDirc;
        }
        set
        {
            Debug.Log($"CurrrentDirc<=={value}");
            mCurrentDirc = value;
        }
    }
    //外层是否显示Loading
    bool isShowLoading = false;
    uint mIsStartGuide =0;
    /// <summary>
    /// This property and those after it only wrap a backing field and log the old and new value on
    /// each set, with no validation or other side effect.
    /// </summary>
    public uint isStartGuide
    {
        get
        {
            return mIsStartGuide;
        }
        set
        {
            Debug.Log($"isStartGuide old:{mIsStartGuide},new:{value}");
            mIsStartGuide = value;
        }

    }
    uint mIsFuseGuide =0;
    public uint isFuseGuide
    {
        get
        {
            return mIsFuseGuide;
        }
        set
        {
            Debug.Log($"isFuseGuide old:{mIsFuseGuide},new:{value}");
            mIsFuseGuide = value;
        }
    }
    //指导模式添加
    uint mIsGuide = 1;
    public uint isGuide
    {
        get
        {
            return mIsGuide;
        }
        set
        {
            Debug.Log($"isGuide old:{mIsGuide},new:{value}");
            mIsGuide = value;
        }
    }
    bool mIsReConnect = false;
    /// <summary>
    /// FixedUpdate reads this every fixed step; while it is true, reConnectTime accumulates toward
    /// the ten-second reconnect trigger.
    /// </summary>
    public bool isReConnect
    {
        get
        {
            return mIsReConnect;
        }
        set
        {
            Debug.Log($"isReConnect old:{mIsReConnect},new:{value}");
            mIsReConnect = value;
        }
    }
    float mReConnectTime = 0;
    public float reConnectTime
    {
        get
        {
            return mReConnectTime;
        }
        set
        {
            Debug.Log($"reConnectTime old:{mReConnectTime},new:{value}");
            mReConnectTime = value;
        }
    }
    int mReConnectTimes = 0;
    public int reConnectTimes
    {
        get
        {
            return mReConnectTimes;
        }
        set
        {
            Debug.Log($"reConnectTimes old:{mReConnectTimes},new:{value}");
            mReConnectTimes = value;
        }
    }
    bool mIsFinishTrain = false;
    public bool isFinishTrain
    {
        get
        {
            return mIsFinishTrain;
        }
        set
        {
            Debug.Log($"isFinishTrain old:{mIsFinishTrain},new:{value}");
            mIsFinishTrain = value;
        }
    }
    bool mIsTodayAllFinish = true;
    public bool isTodayAllFinish
    {
        get
        {
            return mIsTodayAllFinish;
        }
        set
        {
            Debug.Log($"isTodayAllFinish old:{mIsTodayAllFinish},new:{value}");
            mIsTodayAllFinish = value;
        }
    }
    bool mIsSubmiteData = false;
    public bool isSubmiteData
    {
        get
        {
            return mIsSubmiteData;
        }
        set
        {
            Debug.Log($"isSubmiteData old:{mIsSubmiteData},new:{value}");
            mIsSubmiteData = value;
        }
    }
    bool mIsDetection = false;
    public bool isDetection
    {
        get
        {
            return mIsDetection;
        }
        set
        {
            Debug.Log($"isDetection old:{mIsDetection},new:{value}");
            mIsDetection = value;
        }
    }
    bool mIsPlayAudio = false;
    public bool isPlayAudio
    {
        get
        {
            return mIsPlayAudio;
        }
        set
        {
            Debug.Log($"isPlayAudio old:{mIsPlayAudio},new:{value}");
            mIsPlayAudio = value;
        }
    }
    float mAccuracy = 0.0f;
    public float accuracy
    {
        get
        {
            return mAccuracy;
        }
        set
        {
            Debug.Log($"accuracy old:{mAccuracy},new:{value}");
            mAccuracy = value;
        }
    }
    /// <summary>
    /// The private constructor stops other classes from creating this component with new; instances
    /// come from Unity loading the component.
    /// </summary>
    GlobalController()
    {
    }
    //记录游戏训练退出回调
    public Action onTrainingExite = null;
    //微信登录授权自动登录回调
    public Action<WeChatUserInfo> WeChatAuthCallBack = null;
    //只缓存Type=1,游戏指导的index(缓存下一个)
    Dictionary<uint, List<uint>> mCacheGameInfoIndexListDict;
    //缓存每个界面的当前Page(缓存下一个)
    Dictionary<uint, int> mCahceCurPageDict;

    private void Awake()
    {
        Instance = this;
        // Forces 1920x1080 fullscreen at startup, whatever the device's native resolution.
        Screen.SetResolution(1920, 1080, true);
        // Keeps the object named Common alive across scene loads; GameObject.Find only sees active
        // objects, so Common must be active when Awake runs.
        DontDestroyOnLoad(GameObject.Find("Common"));
        AllUserGame = new Dictionary<uint, List<UserGame>>();
        InitBaseDataPath();
        GameInfo = new GameInfo();

        LogText.text = "";

        // Starting at zero makes the first FPS sample cover a full FpsMeasuringDelta window.
        timePassed = 0.0f;
        // Both caches must exist before any SetCahcePage or SetCacheGameInfoIndex call, which
        // would otherwise hit a null dictionary.
        mCacheGameInfoIndexListDict = new Dictionary<uint, List<uint>>();
        mCahceCurPageDict = new Dictionary<uint, int>();
        IsLogin = false;
    }
    /// <summary>
    /// 缓存下一个Page界面
    /// </summary>
    /// <param name="type"></param>
    /// <param name="currentPage"></param>
    public void SetCahcePage(uint type, int currentPage = 10086)
    {
        // Inserts or overwrites the page stored for a type; for example, SetCahcePage(3, 2)
        // followed by SetCahcePage(3, 5) leaves 5.
        if (!mCahceCurPageDict.ContainsKey(type))
        {
            mCahceCurPageDict.Add(type, currentPage);
        }
        else
        {
            mCahceCurPageDict[type] = currentPage;
        }
        // With type 0 and the default 10086, the value is stored first and then every entry is
        // wiped, so the call acts as a reset for all types.
        if (type == 0 && currentPage == 10086)
        {
            mCahceCurPageDict.Clear();
        }
    }
    /// <summary>
    /// 获取Page界面当前的page
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetCahcePage(uint type)
    {
        // A type that is missing falls back to page 1, while a stored value is returned as is,
        // including 10086 if a non-zero type was set with the default argument.
        if (mCahceCurPageDict.ContainsKey(type))
        {
            return mCahceCurPageDict[type];
        }
        return 1;
    }
    /// <summary>
    /// 设置只缓存Type=1,游戏指导的index
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    public void SetCacheGameInfoIndex(uint type, uint index = 10086)
    {
        // Appends rather than replaces, so repeated calls build an ordered history and keep
        // duplicates; for example, (1,4), (1,7), (1,4) gives [4,7,4].
        if (!mCacheGameInfoIndexListDict.ContainsKey(type))
        {
            mCacheGameInfoIndexListDict.Add(type, new List<uint>());
        }
        mCacheGameInfoIndexListDict[type].Add(index);
        // Type 0 with the default index clears every type's list after the default was appended,
        // so nothing of it remains.
        if (type == 0 && index == 10086)
        {
            mCacheGameInfoIndexListDict.Clear();
        }

    }
    /// <summary>
    /// 获取Type游戏下的Index,目前用于游戏指导界面
    /// </summary>
    /// <returns></returns>
    public List<uint> GetCacheGameInfoIndexList(uint type)
    {
        // Returns the stored list itself, so changes made by a caller alter the cache; null means
        // the type was never set or the cache was reset.
        if (mCacheGameInfoIndexListDict.ContainsKey(type))
        {
            return mCacheGameInfoIndexListDict[type];
        }
        return null;
    }
    void InitBaseDataPath()
    {
        switch (Application.platform)
        {
            // Mobile and macOS use Unity's persistentDataPath. The Windows player and editor use
            // the process working directory, so that folder depends on where the app is launched.
            // Any other platform leaves BaseDataPath at its existing value.
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
                {
                    BaseDataPath = Application.persistentDataPath + "/AppData/";
                    break;
                }
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                {
                    BaseDataPath = Environment.CurrentDirectory + "/" + "AppData" + "/";
                    break;
                }
        }

        // Creates the folder on first run, so paths built on BaseDataPath point to an existing
        // directory.
        if (!Directory.Exists(BaseDataPath))
        {
            Directory.CreateDirectory(BaseDataPath);
        }
    }
    void Start()
    {
        LoadingLayer.SetActive(true);
        // Turns the Image child 180 degrees every five seconds with linear easing and infinite
        // loops, giving a steady spin.
        LoadingLayer.transform.Find("Image").DORotate(new Vector3(0, 0, 180f), 5, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
        // HideLoading only queues the hide, so the layer stays visible until the queued action
        // runs.
        HideLoading();
        StartCoroutine(LogFPS());
    }
    public static void StartScene(string sceneName)
    {
        Debug.Log("LoadScene---" + sceneName);
        // Loads the scene directly with no loading screen; the returned operation is discarded, so
        // callers cannot track progress.
        SceneManager.LoadSceneAsync(sceneName);
    }
    public static void LoadSceneWithLoading(string sceneName, Action<AsyncOperation> complete = null)
    {
        // Passes the target scene and callback to LoadingController before switching, so
        // LoadingController.Instance must already exist; only LoadingScene is loaded here, not the
        // target.
        LoadingController.Instance.PreloadSceneName = sceneName;
        LoadingController.Instance.Complete = complete;
        LoadingController.Instance.IsBundleScene = false;
        SceneManager.LoadSceneAsync("LoadingScene");
    }
    public static void LoadSceneWithLoadingExtension(string sceneName, Action<AsyncOperation> complete = null)
    {
        LoadingController.Instance.PreloadSceneName = sceneName;
        LoadingController.Instance.Complete = complete;
        // Identical to LoadSceneWithLoading except that IsBundleScene is true.
        LoadingController.Instance.IsBundleScene = true;
        SceneManager.LoadSceneAsync("LoadingScene");
    }
    public void ApplicationQuit()
    {
        // The logger is closed first because Kill ends the process at once; if Kill throws,
        // Application.Quit is the fallback.
        LoggerTool.Close();
        try
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        catch (Exception)
        {
            Application.Quit();
        }
       
    }
    public void OnClickButton()
    {
        ToolLoom.QueueOnMainThread(() =>
        {
            // The clip is loaded from Resources on every click and played as a one-shot, so rapid
            // clicks overlap instead of cutting each other off.
            AudioClip clip = Resources.Load<AudioClip>("Audio/Click");
            SoundSource.PlayOneShot(clip);
        });
    }
    public void PlayVoice(string voice)
    {
        SoundSource.clip = null;
        // Loads Audio/ plus the given name on every call and plays it as a one-shot, which does
        // not stop one-shots already playing on SoundSource.
        AudioClip clip = Resources.Load<AudioClip>("Audio/" + voice);
        SoundSource.PlayOneShot(clip);
    }
    public void PlayVoice(AudioClip clip)
    {
        // Stops SoundSource before swapping the clip, so this overload starts with only the new
        // clip; it shares SoundSource with the click and string-voice sounds.
        SoundSource.Stop();
        SoundSource.clip = clip;
        SoundSource.Play();

    }
    public void StopVoice()
    {
        SoundSource.Stop();
    }
    public void HideLoading()
    {
        ToolLoom.QueueOnMainThread(() =>
        {
            // The flag and the layer change together, inside the queued action, rather than at
            // call time.
            isShowLoading = false;
            LoadingLayer.SetActive(false);
        });
    }
    public void ShowLoading(string loadingMsg = "")
    {
        ToolLoom.QueueOnMainThread(() =>
        {
            // Each show resets the countdown to five seconds, and FixedUpdate hides the layer when
            // it reaches zero, so an overlay that is never hidden still closes; the LoadingText
            // child gets the message, which is empty by default.
            timeOutLine = 5;
            isShowLoading = true;
            LoadingLayer.SetActive(true);
            LoadingLayer.transform.Find("LoadingText").GetComponent<Text>().text = loadingMsg;
        });
    }
    public void Log(object msg)
    {
        // Appends without trimming, so LogText grows for the whole session; msg must not be null,
        // since ToString is called on it.
        LogText.text += msg.ToString() + "\n";
        Debug.Log(msg.ToString());
    }
    public void LogRuntimeMsg(object msg)
    {
        // Replaces rather than appends, so only the latest message stays visible; LogFPS
        // overwrites it every 0.1 seconds.
        RuntimeMsgText.text = msg.ToString() + "\n";
    }
    public string LimitChar(string input, int limit)
    {
        int byteLen = System.Text.Encoding.Default.GetBytes(input).Length;
        var val = byteLen.ToString().Length;
        return "";
    }
    /// <summary>
    /// Length in seconds of each FPS sampling window.
    /// </summary>
    public float FpsMeasuringDelta = 0.1f;

    private float timePassed;
    private int frameCount;
    private float fps;
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step length, so fps reports fixed
        // steps per second; for example, with a 0.02 step, six steps bring timePassed to 0.12,
        // which is above 0.1, giving 6 / 0.12 = 50.
        frameCount++;
        timePassed += Time.deltaTime;
        if (timePassed > FpsMeasuringDelta)
        {
            fps = frameCount / timePassed;
            timePassed = 0;
            frameCount = 0;
        }
        if (isShowLoading)
        {
            // Counts down only while the overlay is shown; HideLoading is queued, so isShowLoading
            // stays true until that action runs, and HideLoading can be called again in the
            // meantime.
            timeOutLine -= Time.deltaTime;
            if (timeOutLine <= 0)
            {
                HideLoading();
            }
        }
        if (isReConnect)
        {
            // reConnectTime is not reset here, so once it reaches 10, TimeReConnect is called on
            // every fixed step while isReConnect stays true.
            reConnectTime += Time.fixedDeltaTime;
            if (reConnectTime >= 10)
            {
                NetHelper.Instance.TimeReConnect();
            }
        }
    }
    IEnumerator LogFPS()
    {
        // An endless loop that stops only when this object is destroyed or deactivated.
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            LogRuntimeMsg("FPS:" + fps.ToString());
        }
    }
    public void SubmitTrainData(uint playtime, uint accuracy, uint score)
    {
    }
    /// <summary>
    /// 用于资源加载和材质替换ChangeUIMaterail
    /// </summary>
    private Dictionary<string, Material> mNameMaterialCacheDict = new Dictionary<string, Material>();

    /// <summary>
    /// 改变物体材质
    /// </summary>
    /// <param name="image">改变材质物体</param>
    /// <param name="materialPathName">材质路径</param>
    public void ChangeUIMaterail(Image image, string materialPathName)
    {
        // A null image is logged and skipped rather than throwing.
        if (image == null)
        {
            Debug.Log("ChangeUIMaterail image==null materialPathName:" + materialPathName);
            return; 
        }
        // Recreates the cache if it has been set to null.
        if (mNameMaterialCacheDict == null)
        {
            mNameMaterialCacheDict = new Dictionary<string, Material>();
        }
        // Failed loads are cached as null too, so later calls with the same path skip
        // Resources.Load and go straight to the error log.
        if (!mNameMaterialCacheDict.TryGetValue(materialPathName, out Material material))
        {
            material = Resources.Load<Material>(materialPathName);
            mNameMaterialCacheDict.Add(materialPathName, material);
        }

        if (material != null)
        {
            image.material = material;
        }
        else
        {
            Debug.LogError("can not load material with path:" + materialPathName);
        }
    }
    void OnDestroy()
    {
        // Only removes the entries from the dictionary; the materials themselves are not unloaded
        // here.
        mNameMaterialCacheDict?.Clear();

    }
}
