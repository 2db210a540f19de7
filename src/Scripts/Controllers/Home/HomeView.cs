/*
 * Runs the home screen's view side. On Awake it looks up the UI nodes it needs by hierarchy path
 * and stores them in public fields, then hands itself to the shared HomeController. Start requests
 * the training list through NetHelper. While HomeController.isHint is set, each physics step
 * scrolls the bulletin hint text, counts passes in HomeController.hintTimes and asks the
 * controller to stop after ten. The view also blinks the yellow tip bar on demand and offers
 * helpers for cloning prefabs and playing praise audio.
 */
using Amblyopia;
using Scripts.NetWork;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HomeView : BaseView
{
    #region UI Node
    /// <summary>
    /// These node fields are hidden in the Inspector because InitUI assigns them from the scene
    /// hierarchy at runtime.
    /// </summary>
    [HideInInspector]
    public UnityEngine.GameObject dailyTask;
    [HideInInspector]
    public UnityEngine.GameObject recharge;
    [HideInInspector]
    public GameObject account;
    [HideInInspector]
    public GameObject check;
    [HideInInspector]
    public GameObject exit;
    [HideInInspector]
    public GameObject userProfile;
    [HideInInspector]
    public GameObject guide;
    [HideInInspector]
    public GameObject treatmentEnhance;
    [HideInInspector]
    public GameObject FAQ;
    [HideInInspector]
    public GameObject instructions;
    [HideInInspector]
    public GameObject copyright;
    [HideInInspector]
    public Button ShoppingButton;
    [HideInInspector]
    public GameObject dialogNode;
    [HideInInspector]
    public GameObject topLayerNode;
    [HideInInspector]
    public GameObject typeList;
    [HideInInspector]
    public GameObject controlPoints;
    [HideInInspector]
    public Button upArrowTip;
    [HideInInspector]
    public Button downArrowTip;
    [HideInInspector]
    public GameObject gameCheck;
    [HideInInspector]
    public Button gameCheckExitButton;
    [HideInInspector]
    public GameObject pullButton;
    [HideInInspector]
    public GameObject dockContent;
    [HideInInspector]
    public Transform gameCheckType;
    [HideInInspector]
    public Transform tipBarBase_Yellow;
    [HideInInspector]
    public Transform redBlueTip;
    [HideInInspector]
    public Transform binoculusTip;
    [HideInInspector]
    public Transform coverLeftTip;
    [HideInInspector]
    public Transform coverRightTip;
    [HideInInspector]
    public Toggle eye0;
    [HideInInspector]
    public Toggle eye1;
    [HideInInspector]
    public Toggle eye2;
    [HideInInspector]
    public Toggle cover0;
    [HideInInspector]
    public Toggle cover1;
    [HideInInspector]
    public Toggle cover2;
    [HideInInspector]
    public Toggle redBlue0;
    [HideInInspector]
    public Toggle redBlue1;
    [HideInInspector]
    public Toggle redBlue2;
    [HideInInspector]
    public GameObject eyesGameObject;
    [HideInInspector]
    public GameObject coverGameObject;
    [HideInInspector]
    public GameObject redBlueGameObject;
    [HideInInspector]
    public GameObject dockObject;
    [HideInInspector]
    public GameObject loadingNode;
    [HideInInspector]
    public Transform ringTransform;
    [HideInInspector]
    public GameObject QIQIBoy;
    [HideInInspector]
    public GameObject QIQIGirl;
    /// <summary>
    /// Cached yield instructions that coroutines can reuse; WaitForSeconds is the 0.5 s step used
    /// by the tip-bar blink.
    /// </summary>
    [HideInInspector]
    public WaitForEndOfFrame WaitForEndOfFrame = new WaitForEndOfFrame();
    [HideInInspector]
    public WaitForFixedUpdate WaitForFixed = new WaitForFixedUpdate();
    [HideInInspector]
    public WaitForSeconds WaitForSeconds = new WaitForSeconds(0.5f);
    [HideInInspector]
    public RectTransform bulletinBoard;
    [HideInInspector]
    public RectTransform hintRect;
    [HideInInspector]
    public Text hintText;
    #endregion

    #region Private 
    HomeController homeController;
    /// <summary>
    /// Set while the blink coroutine runs, so repeated OpenTipBarBaseYellow calls do not start
    /// overlapping blinks. The coroutine clears it when it ends, and InitUI resets it.
    /// </summary>
    private bool isOpenYellow = false;
    #endregion

    #region <Callback Methods>

    /// <summary>
    /// InitUI runs before InitWithView so that every node field is already assigned when the
    /// controller receives this view.
    /// </summary>
    private void Awake()
    {
        InitUI();
        homeController = HomeController.Instance;
        homeController.InitWithView(this);    
    }


    #region <UI Method>

    /// <summary>
    /// 初始化UI界面
    /// </summary>
    public void InitUI()
    {


        // GameObject.Find only returns active objects, so these absolute paths must be active when
        // this runs. The transform.Find lookups below can also find inactive children.
        isOpenYellow = false;
        dailyTask = GameObject.Find("Canvas/Top/TopButtons/DailyTask/DailyTaskButton");
        recharge = GameObject.Find("Canvas/Top/TopButtons/Recharge/RechargeButton");
        account = GameObject.Find("Canvas/Top/TopButtons/Account/AccountButton");
        check = GameObject.Find("Canvas/Top/TopButtons/Check/CheckButton");
        exit = GameObject.Find("Canvas/Top/TopButtons/Exit/ExitButton");
        // The board is found first and deactivated afterwards, because GameObject.Find would not
        // find it once it is inactive. The hint text is then reached through Transform.Find, which
        // works on inactive children.
        bulletinBoard = GameObject.Find("Canvas/Top/BulletinBoard").GetComponent<RectTransform>();
        bulletinBoard.gameObject.SetActive(false);
        hintRect = bulletinBoard.Find("hintText").GetComponent<RectTransform>();
        hintText = hintRect.GetComponent<Text>();
        // Paths that start at Bottom, GameCheck or LoadingNode are resolved relative to this
        // view's own transform, so this component must sit on the object that holds those
        // children.
        ShoppingButton = transform.Find("Bottom/Shopping").GetComponent<Button>();

        userProfile = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockLeft/UserProfile");
        guide = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockLeft/Guide");
        treatmentEnhance = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockLeft/TreatmentEnhance");

        FAQ = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockRight/FAQ");
        instructions = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockRight/Instructions");
        copyright = GameObject.Find("Canvas/Bottom/Dock/DockContent/DockRight/Copyright");


        dialogNode = GameObject.Find("Canvas/DialogNode");
        topLayerNode = GameObject.Find("Canvas/TopLayerNode");
        typeList = GameObject.Find("Canvas/Content/GameTypeContent/TypeList");
        controlPoints = GameObject.Find("Canvas/Content/GameTypeContent/ControlPoints");
        upArrowTip = GameObject.Find("Canvas/Content/UpArrowTip").GetComponent<Button>();
        downArrowTip = GameObject.Find("Canvas/Content/DownArrowTip").GetComponent<Button>();

        gameCheck = transform.Find("GameCheck").gameObject;
        gameCheckExitButton = gameCheck.transform.Find("ExitButton").GetComponent<Button>();

        pullButton = transform.Find("Bottom/Dock/PullItem").gameObject;
        dockContent = transform.Find("Bottom/Dock/DockContent").gameObject;

        dockObject = transform.Find("Bottom/Dock").gameObject;

        gameCheckType = transform.Find("GameCheck/GameCheckType");

        tipBarBase_Yellow = gameCheckType.Find("TipBar/TipBarBase_Violet/TipBarBase_Yellow");
        redBlueTip = gameCheckType.Find("TipBar/RedBlueTip");
        binoculusTip = gameCheckType.Find("TipBar/BinoculusTip");
        coverLeftTip= gameCheckType.Find("TipBar/CoverLeftTip");
        coverRightTip= gameCheckType.Find("TipBar/CoverRightTip");
        eye0 = gameCheckType.Find("Eyes/0").GetComponent<Toggle>();
        eye1 = gameCheckType.Find("Eyes/1").GetComponent<Toggle>();
        eye2 = gameCheckType.Find("Eyes/2").GetComponent<Toggle>();

        cover0 = gameCheckType.Find("Cover/0").GetComponent<Toggle>();
        cover1 = gameCheckType.Find("Cover/1").GetComponent<Toggle>();
        cover2 = gameCheckType.Find("Cover/2").GetComponent<Toggle>();

        redBlue0 = gameCheckType.Find("RedBlue/0").GetComponent<Toggle>();
        redBlue1 = gameCheckType.Find("RedBlue/1").GetComponent<Toggle>();
        redBlue2 = gameCheckType.Find("RedBlue/2").GetComponent<Toggle>();

        eyesGameObject = gameCheckType.Find("Eyes").gameObject;
        coverGameObject = gameCheckType.Find("Cover").gameObject;
        redBlueGameObject = gameCheckType.Find("RedBlue").gameObject;

        loadingNode = transform.Find("LoadingNode").gameObject;
        ringTransform = loadingNode.transform.Find("LoadingAnimRoot/Ring");
        QIQIBoy = transform.Find("Bottom/Pet/QIQIBoy").gameObject;
        QIQIGirl = transform.Find("Bottom/Pet/QIQIGirl").gameObject;
    }

    



    #endregion

    /// <summary>
    /// Start runs after Awake, so the controller is already bound when the training list is
    /// requested.
    /// </summary>
    private void Start()
    {
        NetHelper.Instance.SendUseTrainList();

    }
    #region Public Methods


    [HideInInspector]
    public IEnumerator openCloseTipBarBaseYellow;



    /// <summary>
    /// Starts a blink only if none is in progress; calls made while isOpenYellow is true are
    /// ignored.
    /// </summary>
    public void OpenTipBarBaseYellow()
    {
        if (!isOpenYellow)
        {
            isOpenYellow = true;
            openCloseTipBarBaseYellow = OpenCloseTipBarBaseYellow();
            StartCoroutine(openCloseTipBarBaseYellow);
        }

    }

    /// <summary>
    /// Returns a clone of the prefab at the scene root, with no parent.
    /// </summary>
    public GameObject GetInstance(GameObject prefab)
    {
        return Instantiate(prefab);
    }
    #endregion

    #region FixedUpdate
    /// <summary>
    /// While isHint is set, moves the hint one unit left per fixed step in its local space and
    /// wraps it from the board's left side back to the right.
    /// </summary>
    private void FixedUpdate() {
        if (homeController.isHint) {
            hintRect.Translate(-Vector3.right);
            // With both rects centred, -(board + hint) / 2 is the point where the hint has fully
            // left the board's left edge. For example, a board 800 wide and a hint 400 wide give a
            // threshold of -600; the text is placed back at +600 and hintTimes increases by one.
            if (hintRect.localPosition.x <= -(bulletinBoard.rect.width + hintRect.rect.width) / 2f) {
                homeController.hintTimes++;
                hintRect.localPosition = new Vector3((bulletinBoard.rect.width + hintRect.rect.width) / 2f, hintRect.localPosition.y);
            }

            // After ten completed passes the controller is asked to stop scrolling. The counter
            // lives on the controller, not in this view.
            if (homeController.hintTimes >= 10) {
                homeController.StopHintUpdate();
            }
        }

    }
    #endregion /// FixedUpdate

    #endregion

    #region <Private Methods>
   

    /// <summary>
    /// Blinks the yellow tip bar. For i = 0..4 it sets active to i % 2 != 0, giving off, on, off,
    /// on, off with 0.5 s between, about 2.5 s in total. It then forces the bar on after the frame
    /// ends and clears isOpenYellow so a new blink can start.
    /// </summary>
    private IEnumerator OpenCloseTipBarBaseYellow()
    {
        bool isOpen = false;
        for (int i = 0; i < 5; i++)
        {
            isOpen = i % 2 != 0;
            tipBarBase_Yellow.gameObject.SetActive(isOpen);
            yield return WaitForSeconds;
        }

        yield return new WaitForEndOfFrame();

        tipBarBase_Yellow.gameObject.SetActive(true);

        isOpenYellow = false;


        StopCoroutine(openCloseTipBarBaseYellow);
    }
    #endregion

    /// <summary>
    /// Plays entry 7 of the hint audio through AudioController with the flag set to true, then
    /// resets the global accuracy to 0.
    /// </summary>
    public void PlayPraiseAudio() {
        AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 7, true);
        GlobalController.Instance.accuracy = 0;
            

    }
}
