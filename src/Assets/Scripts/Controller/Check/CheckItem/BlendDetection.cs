/*
 * Runs a two-stage fusion test in which a red and a blue image slide apart horizontally. When the
 * picture splits, the user presses the mark button, and the red image's offset from its start is
 * converted into the Δ value shown on screen. Start caches UI references, wires listeners, loads
 * hint audio and applies default settings through InitSetingPnl and ResetImgPos. While not paused,
 * Update moves the images each frame, either on its own (mode 0) or while an arrow key or an
 * on-screen arrow is held (mode 1). curIdx selects the stage: stage 0 records divergence, and
 * stage 1 records convergence and opens the result panel. OnNextClick then writes both values into
 * CheckDialogController's shared checkData.
 */
using DG.Tweening;
using libx;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BlendDetection : MonoBehaviour
{
    public enum PlatformTypes
    {
        Mobile,
        Pc
    }

    /// <summary>
    /// Pixels per unit of horizontal offset. Update and DetectionFinish compute offset / UNIT_PIXEL
    /// * 1.75, so an offset of 140.625 px is 10 units, shown as 17.50Δ.
    /// </summary>
    private const float UNIT_PIXEL = 14.0625f;

    #region 定义UI组件
    private Image imageRed;//小球对象
    private Image imageBlue;//大球对象
    /// <summary>
    /// Filled by GetSprite with textures blue_1..blue_12 and red_1..red_12; the sprite actually
    /// shown is loaded separately in OnImgDpChange.
    /// </summary>
    Texture[] blueImgs;
    Texture[] redImgs;

    private Text mSynAngleTx;//合成角度

    private Text mRstAngleFKTx;//散开角度
    private Text mRstAngleFZTx;//集合角度

    Button mSetingCloseBtn;//设置面板开关
    RectTransform mSettingPnl;//设置面板

    #region 设置面板内容
    private Dropdown mSizeDp;//大小
    private Dropdown mPosDp;//位置
    private Dropdown mImgDp;//样式
    private Dropdown mModeDp;//移动模式
    private Slider mSensitivitySlider;//灵敏度
    private Text mSensitivityTx;//灵敏度大小
    #endregion

    private Button markBtn;//标记按钮
    private Button backBtn;//返回按钮
    #region 提示页
    private Transform hintImage;//提示五望像
    private Button resetBtn;//重置按钮
    private GameObject mLeftBtn;//左
    private GameObject mRightBtn;//右

    private GameObject mResultPnl;//结果页
    private Button mNextBtn;//结果页下一个按钮

    private Button closeBtn;//提示页关闭按钮
    private Button hintClose;//提示页的背景按钮
    private Button openHint;//打开提示按钮
    private Button pauseBtn;//暂停|继续按钮
    #endregion
    #endregion

    #region 定义变量
    bool isComplete;//检查完毕标志
    /// <summary>
    /// Makes the settings hint (mHintMsg2 and clip 6) appear only on the first expansion of the
    /// settings panel; ReSetData clears it when the panel is reopened.
    /// </summary>
    bool ishint;//打开一次设置页面提示
    /// <summary>
    /// Set at the end of Start. The first OnEnable runs before Start, while every cached reference
    /// is still null, so OnEnable must skip its reset until this is true.
    /// </summary>
    bool isInit = false;//初始化
    /// <summary>
    /// 0 places the images apart by the measured horizontal offset; any other value puts both at
    /// the origin (see ResetImgPos).
    /// </summary>
    private int mPos;//设置——>位置对应下标
    private int mMode;//设置——>移动模式对应下标
    /// <summary>
    /// Speed multiplier, equal to the slider value times 3.
    /// </summary>
    private float mSensitivity;//设置——>灵敏度
    /// <summary>
    /// Stage index: 0 measures divergence, 1 measures convergence.
    /// </summary>
    private int curIdx;//当前检查的东西
    private float divergenceAngle;//结果散开角度
    private float convergenceAngle;//结果集合角度
    PlatformTypes mPlatformType;
    /// <summary>
    /// Start positions written by ResetImgPos; every reading is the red image's x minus mRedPos.x,
    /// so the display is 0Δ right after a reset.
    /// </summary>
    private Vector2 mRedPos;//红色小球初始位置
    private Vector2 mBluePos;//蓝色小球初始位置
    #endregion

    #region 提示指示语
    private GameObject mHintMsg1;//指示语1
    private GameObject mHintMsg2;//指示语2
    AudioClip[] clips;
    private Button mCloseHintBtn;
    #endregion
    /// <summary>
    /// Starts paused, so Update does nothing until the pause button is pressed.
    /// </summary>
    private bool isPause = true;
    bool IsPause
    {
        get => isPause;
        // Assignments made before Start has found pauseBtn skip the sprite swap. When running, the
        // button shows the Pause sprite; when paused, it shows begin.
        set
        {
            isPause = value;
            if (pauseBtn != null)
                pauseBtn.GetComponent<Image>().sprite = !isPause ? Resources.Load<Sprite>("Sprites/Check/CheckItem/Blend/Pause") : Resources.Load<Sprite>("Sprites/Check/CheckItem/Blend/begin");
        }
    }

    /// <summary>
    /// Order matters: the listeners must be registered before InitSetingPnl, because setting
    /// dropdown and slider values there raises them. ResetImgPos, reached from InitSetingPnl, reads
    /// CheckDialogController.Instance.checkData, so that must already exist.
    /// </summary>
    private void Start()
    {
        GetSprite();
        // Platforms not listed, such as a Linux editor, keep the enum default Mobile, so they get
        // the on-screen arrows in manual mode.
        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                mPlatformType = PlatformTypes.Pc;
                break;
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
                mPlatformType = PlatformTypes.Mobile;
                break;
        }

        //UI对象获取
        isPause = true;
        isComplete = false;
        imageRed = transform.Find("showQuestion/red").GetComponent<Image>();
        imageBlue = transform.Find("showQuestion/blue").GetComponent<Image>();
        hintImage = transform.Find("hintBG");//获取  提示页面
        //返回上一页的Text
        mSynAngleTx = transform.Find("TopMsg/SynAngle").GetComponent<Text>();
        mRstAngleFKTx = transform.Find("TopMsg/RstAngleFK").GetComponent<Text>();
        mRstAngleFZTx = transform.Find("TopMsg/RstAngleFZ").GetComponent<Text>();
        //设置页面
        mSizeDp = transform.Find("Seting/size/dropdown").GetComponent<Dropdown>();
        mPosDp = transform.Find("Seting/pos/dropdown").GetComponent<Dropdown>();
        mImgDp = transform.Find("Seting/img/dropdown").GetComponent<Dropdown>();
        mModeDp = transform.Find("Seting/model/dropdown").GetComponent<Dropdown>();
        mSensitivitySlider = transform.Find("Seting/sensitivity/Slider").GetComponent<Slider>();
        mSensitivityTx = transform.Find("Seting/sensitivity/Slider/num").GetComponent<Text>();
        mSetingCloseBtn = transform.Find("Seting/btnSetingClose").GetComponent<Button>();
        //标记按钮
        markBtn = transform.Find("btns/markBtn").GetComponent<Button>();
        closeBtn = hintImage.Find("ScaleLayer/closeBtn").GetComponent<Button>();
        hintClose = hintImage.GetComponent<Button>();
        openHint = transform.Find("btns/hintBtn").GetComponent<Button>();
        backBtn = transform.Find("btns/backBtn").GetComponent<Button>();
        pauseBtn = transform.Find("btns/pauseBtn").GetComponent<Button>();
        resetBtn = transform.Find("btns/resetBtn").GetComponent<Button>();
        mLeftBtn = transform.Find("btns/left").gameObject;
        mRightBtn = transform.Find("btns/right").gameObject;

        mResultPnl = transform.Find("ResultDialog").gameObject;

        mNextBtn = mResultPnl.transform.Find("DialogContent/ResultContent/FinishButton").GetComponent<Button>();

        mSettingPnl = transform.Find("Seting").GetComponent<RectTransform>();
        //提示面板
        mHintMsg1 = transform.Find("msg1").gameObject;
        mHintMsg2 = transform.Find("msg2").gameObject;
        mCloseHintBtn = transform.Find("msg2/close").GetComponent<Button>();

        //添加监听事件
        mSensitivitySlider.onValueChanged.AddListener(OnSensitivitySliderChange);//灵敏度

        mSetingCloseBtn.onClick.AddListener(OnSetingCloseBtnClick);//设置关闭按钮

        markBtn.onClick.AddListener(() => OnMarkBtnClick(markBtn));//标记按钮

        mSizeDp.onValueChanged.AddListener(OnSizeDpChange);//大小 改变
        mPosDp.onValueChanged.AddListener(OnPosDpChange);//位置 改变
        mImgDp.onValueChanged.AddListener(OnImgDpChange);//样式 改变
        mModeDp.onValueChanged.AddListener(OnModeDpChange);//模式 改变
        mCloseHintBtn.onClick.AddListener(OnCloseHintClick);//关闭第二页指示板
        closeBtn.onClick.AddListener(SetHintPage);//关闭提示
        hintClose.onClick.AddListener(SetHintPage);//关闭提示
        openHint.onClick.AddListener(SetHintPage);
        resetBtn.onClick.AddListener(ResetBtnClick);//重置按钮

        pauseBtn.onClick.AddListener(PauseBtnClick);//暂停
        backBtn.onClick.AddListener(OnBack);

        mNextBtn.onClick.AddListener(OnNextClick);

        //功能性夹件默认关闭
        hintImage.gameObject.SetActive(true);
        mResultPnl.SetActive(false);//结果页面默认关闭

        mLeftBtn.SetActive(false);
        mRightBtn.SetActive(false);

        mHintMsg1.SetActive(false);//指示语1
        mHintMsg2.SetActive(false);//指示语2

        isInit = true;

        mSynAngleTx.text = "0Δ";
        mRstAngleFKTx.text = "--";
        mRstAngleFZTx.text = "--";

        //音频初始化
        clips = new AudioClip[7];
        // Array order fixes the clip indexes used by ShowHintMsg: 0 and 1 for auto mode stages 0
        // and 1; 2 and 3 for manual stage 0 on mobile and PC; 4 and 5 for manual stage 1 on mobile
        // and PC; 6 for the settings hint.
        string[] names = new string[]
        {
            "Check_0_0",
            "Check_0_1",
            "Check_1_0_0",
            "Check_1_0_1",
            "Check_1_1_0",
            "Check_1_1_1",
            "Check_setting"
        };
        for (int i = 0; i < 7; i++)
        {
            clips[i] = Resources.Load<AudioClip>("Audio/HintAudio/" + names[i]);
        }


        //设置默认值
        InitSetingPnl();
        //分辨率自适应
        Resize();

    }

    /// <summary>
    /// Asks for confirmation first. On confirm, the panel is hidden and checkData is replaced with
    /// a fresh CheckData, so results from earlier steps are discarded too.
    /// </summary>
    void OnBack()
    {
        GlobalController.Instance.OnClickButton();
        MessageBox.Show("退出", "检查未完成，若退出则本次检查结果将丢失，确认要退出？", new Action<bool>((confirm) => {
            if (confirm)
            {
                transform.gameObject.SetActive(false);//关闭散开实验面板
                GlobalController.Instance.SoundSource.Stop();
                CheckDialogController.Instance.checkData = null;
                CheckDialogController.Instance.checkData = new Scripts.Entity.CheckData();
            }
        }), "确认","取消");
    }


    Vector2 rayPos;
    RaycastHit2D mHitInfo;
    /// <summary>
    /// Only manual mode uses this. It is set on the press frame and kept until a release or a limit
    /// clears it. 1 moves red toward negative x and blue toward positive x; 2 does the opposite.
    /// </summary>
    int moveState = 0;//0：停止 1：右移 2：左移

    private void Update()
    {
        if (IsPause) return;
        // Red moving toward negative x gives negative values (divergence), and moving toward
        // positive x gives positive values (convergence).
        mSynAngleTx.text = (((imageRed.transform.localPosition.x - mRedPos.x) / UNIT_PIXEL * 1.75f).ToString("f2")) + "Δ";

        // Auto mode moves each image 13.6088705 * mSensitivity px per second. At the default
        // sensitivity of 0.8 that is about 10.89 px/s, roughly 1.35Δ per second.
        if (mMode == 0)
        {
            // Stage 0 moves red toward negative x until it reaches -843.75 (60 units). Stage 1
            // mirrors this, stopping when blue reaches -843.75.
            if (curIdx == 0)
            {
                if (imageRed.transform.localPosition.x <= -843.75f)
                {
                    return;
                }
                imageRed.transform.localPosition -= new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
                imageBlue.transform.localPosition += new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
            }
            else
            {
                if (imageBlue.transform.localPosition.x <= -843.75f)
                {
                    return;
                }
                imageBlue.transform.localPosition -= new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
                imageRed.transform.localPosition += new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
            }
        }
        else
        {
            // GetKeyDown is true only on the press frame; holding the key keeps moveState set
            // until the GetKeyUp check below.
            if (Input.GetKeyDown(KeyCode.LeftArrow) == true)
            {
                moveState = 1;//右移
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow) == true)
            {
                moveState = 2;//左移
            }
            // The mouse button check also covers the first touch. A hit counts only if the 2D ray
            // finds a collider on an object named left or right, and those objects are shown only
            // on mobile in mode 1.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.touchCount > 0)
                {
                    rayPos = Input.GetTouch(0).position;
                }
                else
                {
                    rayPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
                mHitInfo = Physics2D.Raycast(rayPos, -Vector2.up, 0.1f);
                if (mHitInfo.collider != null)
                {
                    if (mHitInfo.transform.name == "left")
                    {
                        moveState = 1;//右移
                    }
                    else if (mHitInfo.transform.name == "right")
                    {
                        moveState = 2;//左移
                    }
                }

            }

            // Limits are checked before moving, so the last frame can overshoot slightly. In stage
            // 0 red stays between -843.75 and its start; in stage 1, between its start and 843.75.
            if (curIdx == 0)
            {
                if ((moveState == 1 && imageRed.transform.localPosition.x <= -843.75f) || (moveState == 2 && imageRed.transform.localPosition.x >= mRedPos.x))
                {
                    moveState = 0;
                }
            }
            else
            {
                if ((moveState == 1 && imageRed.transform.localPosition.x <= mRedPos.x) || (moveState == 2 && imageRed.transform.localPosition.x >= 843.75f))
                {
                    moveState = 0;
                }
            }

            // Releasing the mouse cancels movement in either direction, but releasing a key
            // cancels only the direction that key started.
            if (Input.GetMouseButtonUp(0) && (moveState > 0))
            {
                moveState = 0;
            }
            if (Input.GetKeyUp(KeyCode.LeftArrow) && (moveState == 1))
            {
                moveState = 0;
            }
            if (Input.GetKeyUp(KeyCode.RightArrow) && (moveState == 2))
            {
                moveState = 0;
            }
            if (moveState == 1)
            {
                imageRed.transform.localPosition -= new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
                imageBlue.transform.localPosition += new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
            }
            else if (moveState == 2)
            {
                imageRed.transform.localPosition += new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
                imageBlue.transform.localPosition -= new Vector3(13.6088705f * mSensitivity * Time.deltaTime, 0);
            }
        }
    }

    /// <summary>
    ///设置面板
    /// </summary>
    void InitSetingPnl()
    {
        // y = 12 is the collapsed position that OnSetingCloseBtnClick checks for.
        mSettingPnl.anchoredPosition = new Vector3(0, 12, 0);
        mSetingCloseBtn.gameObject.GetComponent<Text>().text = "展开";
        mSetingCloseBtn.transform.Find("mark").transform.localEulerAngles = new Vector3(0, 0, 0);
        // Each assignment that changes a value raises the listener wired in Start, so size, sprite
        // and mode are applied through the normal handlers.
        mSizeDp.value = 1;
        mPosDp.value = 0;
        mImgDp.value = 0;
        mModeDp.value = 0;
        // The slider stores sensitivity divided by 3, because OnSensitivitySliderChange multiplies
        // by 3. Its handler writes "0.80", which the next line replaces with "0.8".
        mSensitivitySlider.value = 0.8f / 3;
        mSensitivityTx.text = "0.8";
        mPos = 0;
        mMode = 0;
        mSensitivity = 0.8f;
        ResetImgPos();
    }

    /// <summary>
    /// 设置提示信息
    /// </summary>
    void ShowHintMsg()
    {
        // The instruction appears only while paused. Its text and voice clip depend on the stage,
        // the move mode and, in manual mode, the platform.
        if (curIdx == 0 && IsPause == true)
        {
            mHintMsg1.SetActive(true);
            if (mMode == 0)
            {
                mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行散开检查\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                GlobalController.Instance.PlayVoice(clips[0]);
            }
            else
            {
                if (mPlatformType == PlatformTypes.Pc)
                {
                    mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行散开检查,按下“左方向键”移动图片\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                    GlobalController.Instance.PlayVoice(clips[3]);
                }
                else
                {
                    mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行散开检查,按下“虚拟左方向键”移动图片\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                    GlobalController.Instance.PlayVoice(clips[2]);
                }
            }
        }
        else if (curIdx == 1 && IsPause == true)
        {
            mHintMsg1.gameObject.SetActive(true);
            if (mMode == 0)
            {
                mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行集合检查\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                GlobalController.Instance.PlayVoice(clips[1]);
            }
            else
            {
                if (mPlatformType == PlatformTypes.Pc)
                {
                    mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行集合检查,按下“右方向键”移动图片\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                    GlobalController.Instance.PlayVoice(clips[5]);
                }
                else
                {
                    mHintMsg1.transform.Find("tx").GetComponent<Text>().text = "请点击“开始”按钮进行集合检查,按下“虚拟右方向键”移动图片\n注意：当所看到的图片分裂为两个时，点击“标记破裂点”按钮进行标记";
                    GlobalController.Instance.PlayVoice(clips[4]);
                }
            }
        }
        else
        {
            // When running, or when curIdx is above 1, the instruction is hidden.
            mHintMsg1.gameObject.SetActive(false);
        }
    }

    #region 设置面板事件
    /// <summary>
    /// 大小
    /// </summary>
    /// <param name="value"></param>
    void OnSizeDpChange(int value)
    {
        // Option 0 gives 155 px images; any other option gives 300 px.
        imageBlue.GetComponent<RectTransform>().sizeDelta = value == 0 ? new Vector2(155, 155) : new Vector2(300, 300);
        imageRed.GetComponent<RectTransform>().sizeDelta = value == 0 ? new Vector2(155, 155) : new Vector2(300, 300);
    }

    /// <summary>
    /// 位置
    /// </summary>
    /// <param name="value"></param>
    void OnPosDpChange(int value)
    {
        mPos = value;
        ResetImgPos();
    }

    /// <summary>
    /// 图片样式
    /// </summary>
    /// <param name="value"></param>
    void OnImgDpChange(int value)
    {
        // Dropdown indexes start at 0, but sprite names start at 1.
        imageBlue.sprite = Resources.Load<Sprite>("Sprites/Check/CheckItem/Blend/img/blue_" + (value + 1));
        imageRed.sprite = Resources.Load<Sprite>("Sprites/Check/CheckItem/Blend/img/red_" + (value + 1));
    }

    /// <summary>
    /// 移动模式
    /// </summary>
    /// <param name="value"></param>
    void OnModeDpChange(int value)
    {
        mMode = value;
        // ResetImgPos pauses the test and moves the images back to their start, so switching mode
        // mid-test restarts the current stage's travel.
        ResetImgPos();
        if (mMode == 1)
        {
            IsPause = true;
            if (mPlatformType == PlatformTypes.Mobile)
            {
                mLeftBtn.SetActive(true);
                mRightBtn.SetActive(true);
            }
            ShowHintMsg();
        }
        else
        {
            mLeftBtn.SetActive(false);
            mRightBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 灵敏度
    /// </summary>
    /// <param name="value"></param>
    void OnSensitivitySliderChange(float value)
    {
        // For example, a slider value of 0.8/3 gives mSensitivity 0.8, displayed as "0.80".
        mSensitivity = value * 3;
        mSensitivityTx.text = mSensitivity.ToString("f2");
    }
    #endregion
    private void Resize()
    {
        // Scales the hint layer uniformly by the smaller of the two ratios against 1920x1080. For
        // example, a 2400x1080 canvas gives min(1.25, 1) = 1, so the layer is never stretched past
        // the tighter axis. This needs a GameObject named Canvas.
        RectTransform cav = GameObject.Find("Canvas").GetComponent<RectTransform>();
        Vector2 vec = cav.sizeDelta;
        float scaleX = vec.x / 1920;
        float scaleY = vec.y / 1080;
        float scale = Mathf.Min(scaleX, scaleY);
        RectTransform scaleRect = hintImage.Find("ScaleLayer").GetComponent<RectTransform>();
        scaleRect.localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// Debounce: returns false if the button is still disabled from a click within the last 0.4 s.
    /// Otherwise it disables the button and schedules ClickEnabled 0.4 s later.
    /// </summary>
    bool ClickDisabled(Button target)
    {
        if (target.enabled == false) return false;
        target.enabled = false;
        Amblyopia.Tool.AddDelayAction(0.4f, new Action(() =>
        {
            ClickEnabled(target);
        }));
        return true;
    }

    void ClickEnabled(Button target)
    {
        target.enabled = true;
    }
    #region 按钮事件

    /// <summary>
    /// 获取图片资源
    /// </summary>
    void GetSprite()
    {
        blueImgs = new Texture[12];
        redImgs = new Texture[12];
        for (int i = 1; i <= 12; i++)
        {
            blueImgs[i - 1] = Resources.Load<Texture>("Sprites/Check/CheckItem/Blend/img/blue_" + i);
            redImgs[i - 1] = Resources.Load<Texture>("Sprites/Check/CheckItem/Blend/img/red_" + i);
        }
    }

    /// <summary>
    /// 打开/关闭 提示页
    /// </summary>
    void SetHintPage()
    {
        // Toggles the hint page; closing it shows the current stage's instruction.
        hintImage.gameObject.SetActive(!hintImage.gameObject.activeSelf);
        if (hintImage.gameObject.activeSelf == false)
        {
            ShowHintMsg();
        }
    }

    /// <summary>
    /// 右上角 设置页面的打开/关闭 按钮
    /// </summary>
    void OnSetingCloseBtnClick()
    {
        // Exact float comparisons: clicks during the 0.4 s tween match neither 12 nor 341 and are
        // ignored.
        if (mSettingPnl.anchoredPosition.y == 12)
        {
            mSettingPnl.DOAnchorPosY(341, 0.4f).SetEase(Ease.Linear);
            mSetingCloseBtn.gameObject.GetComponent<Text>().text = "收起";
            mSetingCloseBtn.transform.Find("mark").transform.localEulerAngles = new Vector3(0, 0, 180);
            if (ishint == false)
            {
                mHintMsg2.SetActive(true);
                GlobalController.Instance.PlayVoice(clips[6]);
                ishint = true;
            }
        }
        else if (mSettingPnl.anchoredPosition.y == 341)
        {
            mSettingPnl.DOAnchorPosY(12, 0.4f).SetEase(Ease.Linear);
            mSetingCloseBtn.gameObject.GetComponent<Text>().text = "展开";
            mSetingCloseBtn.transform.Find("mark").transform.localEulerAngles = new Vector3(0, 0, 0);
            // Collapsing the settings panel also hides the settings hint if it is still open.
            OnCloseHintClick();
        }
    }

    void OnMarkBtnClick(Button target)
    {
        // The debounce runs before the pause check, so even a click while paused starts the 0.4 s
        // lockout.
        if (!ClickDisabled(target)) return;
        if (IsPause) return;
        DetectionFinish();
    }
    #endregion

    #region 检查函数
    void ResetImgPos()
    {
        // Every reset pauses the test, so movement must be started again with the pause button.
        IsPause = true;
        pauseBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Check/CheckItem/Blend/begin");
        if (mPos == 0)
        {

            // Red and blue sit symmetrically around the origin, x px apart. For example,
            // RealHorizontal 3.5 gives x = 56, so red starts at -28 and blue at 28.
            float x = CheckDialogController.Instance.checkData.RealHorizontal / 1.75f * 28;
            mRedPos = new Vector2(x / 2 * -1, 0);
            mBluePos = new Vector2(x / 2, 0);
            imageRed.transform.localPosition = mRedPos;
            imageBlue.transform.localPosition = mBluePos;
        }
        else
        {
            mRedPos = Vector2.zero;
            mBluePos = Vector2.zero;
            imageRed.transform.localPosition = mRedPos;
            imageBlue.transform.localPosition = mBluePos;
        }
        mSynAngleTx.text = "0Δ";
    }
    /// <summary>
    /// 重置按钮
    /// </summary>
    void ResetBtnClick()
    {
        // Returns to the divergence stage and clears both results, keeping the current settings.
        ResetImgPos();
        curIdx = 0;
        divergenceAngle = 0;
        convergenceAngle = 0;
        mRstAngleFKTx.text = "--";
        mRstAngleFZTx.text = "--";
        ShowHintMsg();
    }

    /// <summary>
    /// 指引页第二页关闭事件
    /// </summary>
    void OnCloseHintClick()
    {
        mHintMsg2.SetActive(false);
    }

    void OnNextClick()
    {
        //检查数据赋值到本类变量
        CheckDialogController.Instance.checkData.divide = (int)divergenceAngle;
        CheckDialogController.Instance.checkData.fucou = (int)convergenceAngle;
        GlobalController.Instance.StopVoice();

        // Opens the next dialog, then hides this panel; OnEnable resets everything if it is shown
        // again.
        Amblyopia.Tool.LoadDialog("Check/CheckItem/StereopsisDetection", HomeController.Instance.GetTopLayerNode());
        transform.gameObject.SetActive(false);
        Debug.Log("检查完成，数据上传" + divergenceAngle + "-------" + convergenceAngle);
    }

    void PauseBtnClick()
    {
        IsPause = !IsPause;
        // Any running or paused toggle hides the stage instruction.
        mHintMsg1.gameObject.SetActive(false);

    }

    //展示结果
    void ShowResult()
    {
        mResultPnl.SetActive(true);
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_size").GetComponent<Text>().text = mSizeDp.options[mSizeDp.value].text;
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_pos").GetComponent<Text>().text = mPosDp.options[mPosDp.value].text;
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_model").GetComponent<Text>().text = mModeDp.options[mModeDp.value].text;
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_sensitivity").GetComponent<Text>().text = mSensitivityTx.text;
        string tx_FK, tx_FZ;
        // Divergence counts as normal only from -25 to -17 inclusive; for example, -20 is normal
        // and -16 is abnormal. Convergence, below, counts as normal from 15 to 27 inclusive.
        if (divergenceAngle < -25 || divergenceAngle > -17)
        {
            tx_FK = divergenceAngle.ToString("f2") + "Δ (散开异常)";
        }
        else
        {
            tx_FK = divergenceAngle.ToString("f2") + "Δ (散开正常)";
        }
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_FK").GetComponent<Text>().text = tx_FK;
        if (convergenceAngle < 15 || convergenceAngle > 27)
        {
            tx_FZ = convergenceAngle.ToString("f2") + "Δ (集合异常)";
        }
        else
        {
            tx_FZ = convergenceAngle.ToString("f2") + "Δ (集合正常)";
        }
        mResultPnl.transform.Find("DialogContent/ResultContent/ResultTable/tx_FZ").GetComponent<Text>().text = tx_FZ;
    }

    /// <summary>
    /// 一次完整的检查
    /// </summary>
    void DetectionFinish()
    {

        if (curIdx == 0)//当前为散开
        {
            // The (int) cast truncates toward zero. For example, an offset of -250 px gives
            // -31.11, stored as -31 and shown as -31.00Δ.
            divergenceAngle = (int)(((imageRed.transform.localPosition.x - mRedPos.x) / UNIT_PIXEL * 1.75f));
            mRstAngleFKTx.text = "散开 " + divergenceAngle.ToString("f2") + "Δ";
            ResetImgPos();
            // ResetImgPos has just paused the test, so ShowHintMsg shows the convergence
            // instruction.
            curIdx++;
            ShowHintMsg();
        }
        else if (curIdx > 0)//集合
        {
            // Here the second mark ends the test: the images are reset and the result panel opens
            // with both values.
            isComplete = true;
            convergenceAngle = (int)(((imageRed.transform.localPosition.x - mRedPos.x) / UNIT_PIXEL * 1.75f));
            mRstAngleFZTx.text = "集合 " + convergenceAngle.ToString("f2") + "Δ";
            ResetImgPos();
            ShowResult();
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    void ReSetData()
    {
        // This writes the field directly, bypassing the IsPause setter, so the button sprite is
        // not updated here; OnEnable's later InitSetingPnl call reaches ResetImgPos, which updates
        // it.
        isPause = true;
        isComplete = false;
        ishint = false;
        hintImage.gameObject.SetActive(true);
        mResultPnl.SetActive(false);
        mHintMsg1.SetActive(false);
        mHintMsg2.SetActive(false);
    }

    /// <summary>
    /// 当面板开启时会进行以下初始化
    /// </summary>
    void OnEnable()
    {
        // On every re-enable after the first, this restores the stage, results, hints and default
        // settings.
        if (isInit)
        {
            ReSetData();
            curIdx = 0;
            divergenceAngle = 0;
            convergenceAngle = 0;
            mRstAngleFKTx.text = "--";
            mRstAngleFZTx.text = "--";
            InitSetingPnl();
        }
    }

    #endregion

}
