/*
 * Runs the home screen through one shared instance. InitWithView binds the view, starts the model,
 * wires every button, builds the ring of nine movable entries and starts the endless ring spin.
 * UpdateTrainList and InitTrainIcon then turn the day's training list into enabled, completed or
 * ranked entry buttons. A click on an entry goes through OnGameCheck, which filters UserTrains
 * into CurUserTrains and leads to ShowGameCheck, whose eye toggles copy the chosen entry's times
 * into GlobalController's GameInfo. Much of the state lives in GlobalController, so flags such as
 * IsGameCheck, isDetection, isFinishTrain and TargetDirId set in one method steer branches in
 * another. CheckCompleteTrain, AddIntegral and IntegralAnim handle the end-of-day points and their
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Amblyopia;
using DG.Tweening;
using libx;
using Scripts.Entity;
using Scripts.Home;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面的控制器
/// </summary>
public class HomeController
{
    /// <summary>
    /// Created eagerly when the type is first used, and the private constructor below keeps it the
    /// only instance, so every caller of Instance shares the same lists and view references.
    /// </summary>
    private static readonly HomeController singleInstance = new HomeController();

    private enum GameTypeEnum
    {
        WormWar = 0,
        Fish = 1,
    }

    /// <summary>
    /// This class never assigns the list; GetDoctorNameByDoctorId reads it directly, so it must be
    /// filled before that lookup runs.
    /// </summary>
    public List<Doctor> Doctors;

    /// <summary>
    /// 训练的类型
    /// </summary>
    public List<UserTrain> CurUserTrains = new List<UserTrain>();

    /// <summary>
    /// 当前的小游戏类型
    /// </summary>
    public uint curGameType;

    /// <summary>
    /// 界面View
    /// </summary>
    private HomeView homeView;


    /// <summary>
    /// 界面Model
    /// </summary>
    private HomeModel homeModel;

    public Texture2D MainTexture2D;

    public Texture2D MaskTexture2D;

    /// <summary>
    /// Count of ring buttons and of ring slots. Slots are numbered 1 to PLANET_NUM, and
    /// PLANET_SCALE and the typeList and controlPoints children must each have at least this many
    /// entries.
    /// </summary>
    public int PLANET_NUM = 9;

    /// <summary>
    /// Set again by InitWithView and cleared by the first InitTrainIcon after it, so ShowMsg runs
    /// once per home screen setup and not on every later refresh.
    /// </summary>
    public bool IsInit = true;

    /// <summary>
    /// Starting z angle applied to the ring before its endless spin begins.
    /// </summary>
    public float RotateAngle;

    /// <summary>
    /// Indexed by slot number minus one. Slot 3 is shown at full size 1 and the sizes shrink on
    /// both sides, so a button grows or shrinks as it moves between slots.
    /// </summary>
    public float[] PLANET_SCALE = new float[] {0.6f, 0.76f, 1, 0.76f, 0.6f, 0.5f, 0.4f, 0.4f, 0.5f};

    /// <summary>
    /// 当期用户训练项目
    /// </summary>
    public List<UserTrain> UserTrains;

    /// <summary>
    /// Filled from GlobalController's AllUserGame cache in OnGameCheck; ShowGameCheck opens the
    /// panel only when it holds at least one game.
    /// </summary>
    public List<UserGame> UserGames;

    /// <summary>
    /// Template found under AnimNode in InitWithView; IntegralAnim clones it for each award instead
    /// of using it directly.
    /// </summary>
    GameObject IntegralAnimPrefab;

    /// <summary>
    /// Starts true to match a dock that is shown when the screen opens; OnClickPullButton flips it
    /// after each slide.
    /// </summary>
    private bool isDockBarShow = true;

    /// <summary>
    /// Entry button names in recommended order. UpdateTrainList removes names whose button is
    /// unavailable or done and numbers the rest by position. Only InitWithView refills it, so a
    /// removed name stays removed across later UpdateTrainList calls.
    /// </summary>
    private List<string> gameRank = new List<string>();

    /// <summary>
    /// Ring slots keyed 1 to PLANET_NUM. After InitPointInfo each slot links to the next and
    /// previous slot, forming a closed loop.
    /// </summary>
    private Dictionary<int, PointInfo> points = new Dictionary<int, PointInfo>();
    /// <summary>
    /// One entry per ring button, holding the slot it currently occupies; AntiClockwise and
    /// Clockwise update that slot.
    /// </summary>
    private List<ButtonInfo> ringButtons = new List<ButtonInfo>();

    /// <summary>
    /// Set by StartInformUpdate and cleared by StopHintUpdate, together with hintTimes.
    /// </summary>
    public bool isHint = false;

    public int hintTimes = 0;
    /// <summary>
    /// Every Button under typeList, captured once in InitWithView. UpdateTrainList matches them to
    /// training entries by comparing each GameObject name with a typeid written as text.
    /// </summary>
    Button[] buttons;
    Vector3 pullBeginPos = Vector3.one;
    Vector3 pullEndPos = Vector3.one;
    /// <summary>
    /// Set by InitPet to the boy or girl pet's controller; CheckPetUpgrade uses it, so InitPet must
    /// run first.
    /// </summary>
    private PetQIQIController petQiqiController;

    /// <summary>
    /// Private so that the static field above stays the only instance.
    /// </summary>
    private HomeController()
    {
    }

    public static HomeController Instance
    {
        get { return singleInstance; }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="view"></param>
    public void InitWithView(BaseView view)
    {
        // The as cast yields null for any view that is not a HomeView, and the lines below use
        // homeView right away.
        this.homeView = view as HomeView;
        homeModel = HomeModel.Instance;
        // The model is set up before any button is wired, so the handlers attached below can rely
        // on it.
        homeModel.Init();

        // Refilled on each setup so that names removed by earlier UpdateTrainList calls come back.
        gameRank = new List<string>()
        {
            "22", "1", "2", "3", "4", "5", "23", "24", "27"
        };
        // UpdateTrainList iterates this array, so InitWithView must run before any train list
        // arrives.
        buttons = homeView.typeList.gameObject.GetComponentsInChildren<Button>();
        IntegralAnimPrefab = homeView.transform.Find("AnimNode/IntegralAnimBase").gameObject;
        // InitRingButtons must come before InitPointInfo, because InitPointInfo reads each
        // ringButtons entry's current position as its slot position.
        this.InitButtonClick();
        this.InitRingButtons();
        this.InitPointInfo();
        // The ring is put at RotateAngle and then turned to 360 degrees over 5 seconds at constant
        // speed. FastBeyond360 lets it pass a full turn, and SetLoops(-1) repeats it without end.
        homeView.ringTransform.localEulerAngles = new Vector3(0, 0, this.RotateAngle);
        homeView.ringTransform.DORotate(new Vector3(0, 0, 360), 5, RotateMode.FastBeyond360).SetEase(Ease.Linear)
            .SetLoops(-1);
        // Makes the next InitTrainIcon call ShowMsg once.
        IsInit = true;
        GlobalController.Instance.IsLogin = true;
        // The bulletin board is shown only when GlobalController holds a message with non-empty
        // text.
        if (GlobalController.Instance.msgInfo != null && !string.IsNullOrEmpty(GlobalController.Instance.msgInfo.msg))
        {
            string message = GlobalController.Instance.msgInfo.msg;
            StartInformUpdate(message);
        }
    }

    /// <summary>
    /// 开始滚动公告栏消息
    /// </summary>
    /// <param name="msg"></param>
    public void StartInformUpdate(string msg)
    {
        // Resetting the counters here means every new message starts its scroll from the
        // beginning.
        isHint = true;
        hintTimes = 0;

        homeView.bulletinBoard.gameObject.SetActive(true);
        homeView.hintText.text = msg;
        // An empty message hides the board again through StopHintUpdate; the lines after it still
        // run on the empty text.
        if (string.IsNullOrEmpty(msg))
        {
            StopHintUpdate();
        }

        // Line breaks become spaces so the message scrolls as one line.
        homeView.hintText.text = homeView.hintText.text.Replace('\n', ' ');

        // Puts the text just past the right edge of the board: x = (board width + text width) / 2.
        // With a board 800 wide and a text 400 wide, x is 600, which places the text's left edge
        // at the board's right edge when both are centred.
        homeView.hintRect.localPosition = new Vector3(
            (homeView.bulletinBoard.rect.width + homeView.hintRect.rect.width) / 2,
            homeView.hintRect.localPosition.y);
    }

    /// <summary>
    /// 停止滚动公告栏消息
    /// </summary>
    public void StopHintUpdate()
    {
        // Clears the same two fields StartInformUpdate set and hides the board.
        isHint = false;
        hintTimes = 0;
        homeView.bulletinBoard.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示训练消息
    /// </summary>
    public void ShowMsg()
    {
        if (GlobalController.Instance.IsGameCheck) return; //断线重连不再进入提示界面
        // On the first login of a day a greeting clip plays, chosen by the server hour: before 11
        // it is clip 2, so 10:59 plays 2 and 11:00 plays 3.
        if (!Tool.isSameDay())
        {
            Debug.Log("ServerTime.Instance.dateTime.Hour" + ServerTime.Instance.dateTime.Hour);
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,
                ServerTime.Instance.dateTime.Hour < 11 ? 2 : 3);
        }

        // At most one of the branches below fires. info 0 means the account is not set up: the
        // setup dialog opens and OnOverCount does not run. The other three combine trainstat and
        // tongshicheck_count, and each runs OnOverCount only when its tip is closed.
        UserState stat = GlobalController.Instance.UserState;
        bool dataHint = true;
        if (stat.info == 0)
        {
            dataHint = false;
            // Copies info, which is 0 in this branch, into the guide flag.
            GlobalController.Instance.isGuide = stat.info;
            InitAccount();
            Alert.Instance.ShowTip("请进行个人账户初始化，填写个人信息、诊疗信息、并充值！", null);
           
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 0);
        }
        else if (stat.trainstat == 0 &&
                 stat.tongshicheck_count == 0 &&
                 stat.info != 0)
        {
            dataHint = false;
            Alert.Instance.ShowTip("每隔三十天需要做一次视觉检查哦，请及时完成检查，您昨天没有完成治疗哦！为了您的治疗效果，请坚持完成每次的治疗", () => { OnOverCount(stat); });
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 14);
        }
        else if (stat.trainstat != 0 &&
                 stat.tongshicheck_count == 0 &&
                 stat.info != 0)
        {
            dataHint = false;
            Alert.Instance.ShowTip("每隔三十天需要做一次视觉检查哦，请及时完成检查。", () => { OnOverCount(stat); });
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 1);
        }
        else if (stat.trainstat == 0 &&
                 stat.tongshicheck_count != 0 &&
                 stat.info != 0)
        {
            dataHint = false;
            Alert.Instance.ShowTip("我们发现您昨天没有完成治疗哦！为了您的治疗效果，请坚持完成每次的治疗。", () => { OnOverCount(stat); });
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 4);
        }

        // Still true only when no branch matched, so the course count checks run at once rather
        // than after a tip.
        if (dataHint)
        {
            OnOverCount(stat);
        }
    }

    private void Activation()
    {
        Amblyopia.Tool.LoadDialog("ActivateAccount/ActivateAccountDialog", homeView.dialogNode);
    }

    /// <summary>
    /// Picks at most one message about the remaining course count. Accounts whose usertype parses
    /// to 5 follow the recharge and activation rules; every other account gets a plain reminder.
    /// </summary>
    private void OnOverCount(UserState stat)
    {
        int usertype;
        // A usertype that does not parse as an integer is treated like any value other than 5 and
        // goes to the else branch.
        if (int.TryParse(GlobalController.Instance.UserProfile.usertype, out usertype) && usertype == 5)
        {
            // Not recharged, five or fewer sessions left and userstate not 0 opens the recharge
            // dialog. There is no return, but both later checks require userstate 0, so nothing
            // else appears.
            if (stat.is_recharge == 0)
            {
                if (stat.over_count <= 5 && GlobalController.Instance.UserProfile.userstate != 0)
                {
                    //弹出充值界面
                    Amblyopia.Tool.LoadDialog("Recharge/RechargeDialog", homeView.dialogNode);
                }
            }
            else
            {
                // Recharged with userstate not 0 shows the reactivation warning and stops here.
                if (GlobalController.Instance.UserProfile.userstate != 0)
                {
                    string t = "由于您已经连续三个月未训练，账号需要重新激活，如需重新激活本账户，请致电400-0000-000。";
                    Alert.Instance.ShowWarn(t, null);
                    
                    AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,15);
                    return;
                }
            }

            // From here on, only userstate 0 can show anything. With 1 to 5 sessions left, for
            // example 3, the activation tip shows that count and offers the activation dialog.
            if (stat.over_count <= 5 && stat.over_count > 0 && GlobalController.Instance.UserProfile.userstate == 0)
            {
                //弹框提示
                string t = "本疗程治疗还剩<color=#389308>" + stat.over_count + "</color>次，请及时去医院复查，根据复查结果医生会重新给您制定治疗方案，依据新的治疗方案重新激活本账户进行下一疗程的治疗，如您已完成复查，请点击下方“激活”按钮重新激活。";

                Alert.Instance.ShowActivationTip(t, Activation, null);
                
                AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,17);
                return;
            }
            else
            {
                // A recharged account with no sessions left gets the activation tip for the
                // finished course.
                if (stat.is_recharge != 0 && stat.over_count == 0 &&
                    GlobalController.Instance.UserProfile.userstate == 0)
                {
                    string t = "您的本疗程治疗已完成，如未重新激活本账户将无法进行下一疗程的治疗，请点击下方“激活”按钮重新激活。";

                    Alert.Instance.ShowActivationTip(t, Activation, null);
                    
                    AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,16);
                    return;
                }
            }
        }
        else
        {
            // For other account types, five or fewer sessions gives a reminder with the count.
            // Zero left gives it only when not recharged. For example, 3 left shows the reminder,
            // and 0 left after a recharge falls through to the course-finished tip.
            if (stat.over_count <= 5 && (stat.over_count > 0 || stat.is_recharge == 0))
            {
                Alert.Instance.ShowTip("您只剩下" + stat.over_count + "次训练，请及时去医院复查！", null);
                AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,5);
            }
            else
            {
                if (stat.is_recharge != 0 && stat.over_count == 0)
                {
                    Alert.Instance.ShowTip("您已经完成一个疗程的治疗，请到您所就诊的医院去复查。如果您已经完成了复 查，请及时添加复查数据。", null);
                    AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,6);
                }
            }
        }
    }

    /// <summary>
    /// szSex "0" selects the boy pet; any other value, including an empty string, selects the girl
    /// pet. The same test decides which of the two is shown.
    /// </summary>
    public void InitPet()
    {
        if (GlobalController.Instance.UserProfile.szSex == "0")
        {
            this.petQiqiController = this.homeView.QIQIBoy.transform.Find("QIQIController").GetComponent<PetQIQIController>();
            petQiqiController.SetCurLevel(GlobalController.Instance.UserProfile.petlevel);
        }
        else
        {
            this.petQiqiController = this.homeView.QIQIGirl.transform.Find("QIQIController").GetComponent<PetQIQIController>();
            petQiqiController.SetCurLevel(GlobalController.Instance.UserProfile.petlevel);
        }
        this.homeView.QIQIBoy.SetActive(GlobalController.Instance.UserProfile.szSex == "0");
        this.homeView.QIQIGirl.SetActive(GlobalController.Instance.UserProfile.szSex != "0");
        
        // 宠物升级检测
        if (GlobalController.Instance.UserProfile.petlevel != PetQIQIController.MaxLevel)
        {
            Tool.AddDelayAction(2,CheckPetUpgrade);
        }
    }

    public void CheckPetUpgrade()
    {
        // && binds tighter than ||, so level 0 upgrades at has_consume 30 or more and level 1 at
        // 60 or more. For example, 45 with level 1 does not upgrade. Levels above 1 are never
        // upgraded here.
        if (GlobalController.Instance.UserProfile.has_consume >= 30 && GlobalController.Instance.UserProfile.petlevel == 0
            || GlobalController.Instance.UserProfile.has_consume >= 60 && GlobalController.Instance.UserProfile.petlevel == 1
        )
        {
            petQiqiController.SetUpgrade();
            // 通知后台升级
            homeModel.SendPetLevel(petQiqiController != null ? petQiqiController.CurLevel : GlobalController.Instance.UserProfile.petlevel);
        }
    }

    /// <summary>
    /// 隐藏加载界面
    /// </summary>
    public void HideSceneLoading()
    {
        homeView.loadingNode.SetActive(false);
    }

    /// <summary>
    /// 请求数据
    /// </summary>
    public void ReqData()
    {
        // Hands the request to HomeModel; this class does no network work itself.
        homeModel.ReqData();
    }

    /// <summary>
    /// 更新界面的训练练习
    /// </summary>
    /// <param name="trainList"></param>
    public void UpdateTrainList(List<UserTrain> trainList)
    {
        // Runs in five passes over the same buttons: reset all of them, enable those with time
        // left, mark finished ones, drop unavailable ones from gameRank, then number what remains.
        // The list is sorted first, so UserTrains keeps the order SortTrainList gives.
        this.UserTrains = this.SortTrainList(trainList);

        // Each button starts disabled, with the mask material and no badges, so state from an
        // earlier list never carries over.
        for (int j = 0; j < buttons.Length; ++j)
        {
            buttons[j].interactable = false;
            GlobalController.Instance.ChangeUIMaterail(
                buttons[j].transform.Find("Image").GetComponent<Image>(), "Material/BlendSubMask");
            buttons[j].transform.Find("Completed").gameObject.SetActive(false);
            buttons[j].transform.Find("rank").gameObject.SetActive(false);
        }

        // A button is enabled when any entry with its type id still has time left; one unfinished
        // eye direction is enough.
        for (int i = 0; i < UserTrains.Count; ++i)
        {
            for (int j = 0; j < buttons.Length; ++j)
            {
                if (buttons[j].name == UserTrains[i].typeid.ToString())
                {
                    if (UserTrains[i].trainTime > UserTrains[i].playtime)
                    {
                        if (!buttons[j].interactable)
                        {
                            buttons[j].interactable = true;
                        }

                        GlobalController.Instance.ChangeUIMaterail(buttons[j].transform.Find("Image").GetComponent<Image>(),
                            "Material/BlendSubShow");
                    }
                }
            }
        }

        // A button left disabled gets the Completed badge if a matching entry has no time left. A
        // button with no matching entry at all stays disabled and plain.
        for (int i = 0; i < buttons.Length; ++i)
        {
            if (buttons[i].interactable == false)
            {
                for (int j = 0; j < UserTrains.Count; ++j)
                {
                    if (UserTrains[j].typeid.ToString() == buttons[i].name)
                    {
                        if (UserTrains[j].trainTime <= UserTrains[j].playtime)
                        {
                            buttons[i].transform.Find("Completed").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        // A button whose image material is still named BlendSubMask, or which shows Completed, is
        // removed from gameRank. Removing a name that is not in the list does nothing.
        for (int i = 0; i < buttons.Length; ++i)
        {
            if (buttons[i].transform.Find("Image").GetComponent<Image>().material.name == "BlendSubMask" ||
                buttons[i].transform.Find("Completed").gameObject.activeSelf)
            {
                gameRank.Remove(buttons[i].name);
            }
        }

        // Each remaining name gets a badge numbered by its position. For example, if "22" and "1"
        // were removed, "2" is now first and loads sprite 1. Buttons whose names are not in
        // gameRank keep the badge hidden.
        for (int i = 0; i < buttons.Length; ++i)
        {
            for (int j = 0; j < gameRank.Count; ++j)
            {
                if (buttons[i].name == gameRank[j])
                {
                    Image image = buttons[i].transform.Find("rank").GetComponent<Image>();
                    image.gameObject.SetActive(true);
                    string spriteName = "Sprites/Home/checkNum/" + (j + 1);
                    image.sprite = Resources.Load<Sprite>(spriteName);
                }
            }
        }
    }

    /// <summary>
    /// 全部的按钮逆时针滚动
    /// </summary>
    /// <param name="buttonInfo"></param>
    public void AntiClockwise(ButtonInfo buttonInfo)
    {
        // Moves one button from its slot to the next slot along a Catmull-Rom curve through the
        // current slot's control point in one second, and scales it to the next slot's size. The
        // path starts at the stored slot position, not at where the button is now.
        PointInfo pointInfo = points[buttonInfo.buttonIndex];
        Vector3[] path = new Vector3[3];
        path[0] = pointInfo.curPointPos;
        path[1] = pointInfo.curControlPos;
        path[2] = pointInfo.nextPointInfo.curPointPos;

        var tween = buttonInfo.buttonObject.transform.DOPath(path, 1f, PathType.CatmullRom);
        buttonInfo.buttonObject.transform.DOScale(new Vector3(pointInfo.nextPointInfo.scaleValue,
            pointInfo.nextPointInfo.scaleValue), 1);
        tween.onComplete = () => { };

        // The slot index moves at once, before the tween ends, wrapping from PLANET_NUM to 1; with
        // 9 slots, 9 becomes 1.
        if (buttonInfo.buttonIndex != PLANET_NUM)
        {
            buttonInfo.buttonIndex++;
        }
        else
        {
            buttonInfo.buttonIndex = 1;
        }

        // Dragging is allowed only in slots 1, 2 and PLANET_NUM; in every other slot the DragLayer
        // is off.
        if (buttonInfo.buttonIndex == 1 || buttonInfo.buttonIndex == 2 || buttonInfo.buttonIndex == PLANET_NUM)
        {
            buttonInfo.buttonObject.GetComponent<DragLayer>().enabled = true;
        }
        else
        {
            buttonInfo.buttonObject.GetComponent<DragLayer>().enabled = false;
        }
    }

    /// <summary>
    /// 全部的按钮顺时针滚动
    /// </summary>
    /// <param name="buttonInfo"></param>
    public void Clockwise(ButtonInfo buttonInfo)
    {
        // Mirror of AntiClockwise. It bends through the previous slot's control point, so the
        // curve between two neighbouring slots is the same in both directions.
        PointInfo pointInfo = points[buttonInfo.buttonIndex];
        Vector3[] path = new Vector3[3];
        path[0] = pointInfo.curPointPos;
        path[1] = pointInfo.prePointInfo.curControlPos;
        path[2] = pointInfo.prePointInfo.curPointPos;

        var tween = buttonInfo.buttonObject.transform.DOPath(path, 1f, PathType.CatmullRom);
        buttonInfo.buttonObject.transform.DOScale(new Vector3(pointInfo.prePointInfo.scaleValue,
            pointInfo.prePointInfo.scaleValue), 1);
        tween.onComplete = () => { };

        // Wraps from slot 1 back to PLANET_NUM; every other slot simply goes down by one.
        if (buttonInfo.buttonIndex != 1)
        {
            buttonInfo.buttonIndex--;
        }
        else
        {
            buttonInfo.buttonIndex = PLANET_NUM;
        }

        if (buttonInfo.buttonIndex == 1 || buttonInfo.buttonIndex == 2 || buttonInfo.buttonIndex == PLANET_NUM)
        {
            buttonInfo.buttonObject.GetComponent<DragLayer>().enabled = true;
        }
        else
        {
            buttonInfo.buttonObject.GetComponent<DragLayer>().enabled = false;
        }
    }

    /// <summary>
    /// 初始化环绕按钮信息
    /// </summary>
    private void InitRingButtons()
    {
        // The first PLANET_NUM children of typeList, in order, become slots 1 to PLANET_NUM. Fewer
        // children makes GetChild throw.
        ringButtons.Clear();
        for (int i = 0; i < PLANET_NUM; ++i)
        {
            GameObject buttonObject = homeView.typeList.transform.GetChild(i).gameObject;
            ButtonInfo buttonInfo = new ButtonInfo();
            buttonInfo.buttonIndex = (i + 1);
            buttonInfo.buttonObject = buttonObject;
            ringButtons.Add(buttonInfo);
        }
    }

    /// <summary>
    /// 初始化界面点的信息
    /// </summary>
    private void InitPointInfo()
    {
        // Each slot stores the world position its button has now, so this must run while the
        // buttons still sit in their starting places, before any rotation.
        points.Clear();
        PointInfo pointInfo = null;
        for (int i = 0; i < PLANET_NUM; ++i)
        {
            pointInfo = new PointInfo();
            pointInfo.pointIndex = (i + 1);
            pointInfo.scaleValue = this.PLANET_SCALE[i];
            pointInfo.curPointPos = ringButtons[i].buttonObject.transform.position;
            // Control child i belongs to slot i + 1 and bends the curve from that slot to the
            // next.
            pointInfo.curControlPos = homeView.controlPoints.transform.GetChild(i).position;
            points.Add(i + 1, pointInfo);
        }

        // Closes the loop. With 9 slots, slot 9's next is slot 1 and slot 1's previous is slot 9.
        // Only the linked objects change during the loop, not the dictionary, so iterating its
        // keys stays valid.
        foreach (int key in points.Keys)
        {
            if (key != PLANET_NUM)
            {
                points[key].nextPointInfo = points[key + 1];
            }
            else
            {
                points[key].nextPointInfo = points[1];
            }

            if (key != 1)
            {
                points[key].prePointInfo = points[key - 1];
            }
            else
            {
                points[key].prePointInfo = points[PLANET_NUM];
            }
        }
    }

    /// <summary>
    /// 显示账号初始化
    /// </summary>
    public void InitAccount()
    {
         // The parent is found by scene path rather than through homeView, so this works only
         // while Canvas/DialogNode exists in the scene.
         Amblyopia.Tool.LoadDialog("PersonalData/InitPersonalInfoEditDialog",
             GameObject.Find("Canvas/DialogNode"));
    }

    /// <summary>
    /// 每日任务按钮点击事件
    /// </summary>
    public void OnDailyTask()
    {
        GlobalController.Instance.OnClickButton();
        // Unlike the other dialogs, this one is not loaded: it must already exist in the scene at
        // this path and is only shown.
        GameObject.Find("Canvas/DialogNode/DailyTaskDialog").GetComponent<BaseView>().Show();
    }

    /// <summary>
    /// 充值按钮点击事件
    /// </summary>
    public void OnRecharge()
    {
        GlobalController.Instance.OnClickButton();
        // Like the handlers after it, this plays the click sound and then loads the named dialog
        // under the view's dialog node.
        Amblyopia.Tool.LoadDialog("Recharge/RechargeDialog", homeView.dialogNode);
    }

    /// <summary>
    /// 账户详情按钮点击事件
    /// </summary>
    public void OnAccount()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/AccountInfoDialog", homeView.dialogNode);
    }

    /// <summary>
    /// 视觉检查按钮的点击事件
    /// </summary>
    public void OnCheck()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/CheckDialog", homeView.dialogNode);
    }

    /// <summary>
    /// 退出按钮点击事件
    /// </summary>
    public void OnExit()
    {
        GlobalController.Instance.OnClickButton();
        
        // The app quits only when the confirm button is chosen; cancel does nothing.
        MessageBox.Show("关闭", "您确定要退出吗？", (bool confirm) =>
        {
            if (confirm)
            {
                GlobalController.Instance.ApplicationQuit();
            }
        }, "确认", "取消");
    }

    /// <summary>
    /// 个人资料按钮点击事件
    /// </summary>
    public void OnUserProfile()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("PersonalData/PersonalProfileDialog", homeView.dialogNode);
    }


    /// <summary>
    /// 视讯指南的按钮点击事件
    /// </summary>
    public void OnGuide()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("NoviceGuide/NoviceGuidePage", homeView.dialogNode);
    }

    /// <summary>
    /// 治疗强化按钮点击事件
    /// </summary>
    public void OnTreatmentEnhance()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", homeView.dialogNode);
    }

    /// <summary>
    /// 常见问题按钮点击事件
    /// </summary>
    public void OnFAQ()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("FAQ/FAQDialog 1", homeView.dialogNode);
    }

    /// <summary>
    /// 说明书按钮点击事件
    /// </summary>
    public void OnInstructions()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Instructions/InstructionsDialog 1", homeView.dialogNode);
    }

    /// <summary>
    /// 版权声明按钮点击事件
    /// </summary>
    public void OnCopyright()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Copyright/CopyrightDialog 1", homeView.dialogNode);
    }

    /// <summary>
    /// 商店按钮点击事件
    /// </summary>
    public void OnShopping()
    {
        GlobalController.Instance.OnClickButton();
        string kStrMiYao = "SHOP_ENCRYPTION_KEY";
        string kShopBaseUrl = "";
        // On platforms other than Windows and Android, the base address stays empty and only the
        // encoded value is opened.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                kShopBaseUrl = "https://www.welritro.example/shop/login.do?uid=";
                break;
            case RuntimePlatform.Android:
                kShopBaseUrl = "https://shop.welritro.example/shop/login?uid=";
                break;
        }

        // Account and password, joined by "|", are encrypted with Tool.Encrypt and turned into an
        // int array by Tool.GetJavaByteRange.
        int[] miBytes =
            Tool.GetJavaByteRange(Tool.Encrypt(
                GlobalController.Instance.UserProfile.szAccounts + "|" +
                GlobalController.Instance.UserProfile.szPassword, kStrMiYao));
        string inputMiString = "";
        // The values are joined with commas; for example, 12, 40 and 7 give "12,40,7," before the
        // trim below.
        for (int i = 0; i < miBytes.Length; ++i)
        {
            inputMiString = inputMiString + miBytes[i] + ",";
        }

        // Removes the trailing comma. At least one value is needed; with none, Substring gets -1
        // and throws.
        inputMiString = inputMiString.Substring(0, inputMiString.Length - 1);

        Application.OpenURL(kShopBaseUrl + inputMiString);
    }

    /// <summary>
    /// 官方网站按钮点击事件
    /// </summary>
    private void OnOfficialWebsite()
    {
        Application.OpenURL("http://www.welritro.example/");
    }

    /// <summary>
    /// 所有的按钮逆时针转动
    /// </summary>
    public void DoAnimAntiClockwise()
    {
        GlobalController.Instance.OnClickButton();
        // Every ring button moves one slot together, so their spacing and order stay the same.
        foreach (ButtonInfo buttonInfo in ringButtons)
        {
            this.AntiClockwise(buttonInfo);
        }
    }

    /// <summary>
    /// 所有的按钮顺时针转动
    /// </summary>
    public void DoAnimClockwise()
    {
        GlobalController.Instance.OnClickButton();
        foreach (ButtonInfo buttonInfo in ringButtons)
        {
            this.Clockwise(buttonInfo);
        }
    }

    /// <summary>
    /// 检查是否完成全部的训练,完成的话弹出添加积分界面
    /// </summary>
    public void CheckCompleteTrain()
    {
        // Cleared first, so an empty list leaves isFinishTrain false.
        GlobalController.Instance.isFinishTrain = false;
        //先检查今天的训练项目是否全部完成，今天则检测积分信息列表，
        if (UserTrains.Count > 0)
        {
            bool isFinishTrain = true;
            // Set true whenever the list is not empty. It goes back to false only when the record
            // dialog opens below, which lets OnGameCheck tell apart a day already rewarded from
            // one still being rewarded.
            GlobalController.Instance.isTodayAllFinish = true;
            for (int i = 0; i < UserTrains.Count; ++i)
            {
                // The day counts as finished only when every entry has playtime at least equal to
                // trainTime; the first one short stops the scan.
                if (UserTrains[i].playtime < UserTrains[i].trainTime)
                {
                    isFinishTrain = false;
                    break;
                }
            }

            GlobalController.Instance.isFinishTrain = isFinishTrain;
            // These two account kinds keep the finished flag but never reach the points dialog.
            if (GlobalController.Instance.UserProfile.is_inhospital == 1 || GlobalController.Instance.UserProfile.is_cloaseintegral == 1)
            {
                UnityEngine.Debug.Log($"医生或者可以无限修改信息的账号不添加积分 {GlobalController.Instance.UserProfile.is_inhospital},{GlobalController.Instance.UserProfile.is_cloaseintegral}");
                return;
            }
            if (isFinishTrain)
            {
                Debug.Log("上次提交时间:::" + Tool.GetDateTimeWithSeconds(GlobalController.Instance.UserProfile.lasttime)
                    .ToString("yyyy-MM-dd HH:mm:ss"));
                // lasttime is a count of seconds turned into a DateTime by
                // Tool.GetDateTimeWithSeconds; points are offered only when that date is not
                // today's local date.
                if (!IsToday(GlobalController.Instance.UserProfile.lasttime))
                {
                    HideSceneLoading();
                    //弹出积分记录
                    GlobalController.Instance.isTodayAllFinish = false;
                    // The record dialog opens in point-adding mode and starts its search at once.
                    TrainRecordDialogView trainRecordDialogView = Amblyopia.Tool.LoadDialog(
                        "Account/CureRecordDialog",
                        homeView.dialogNode).GetComponent<TrainRecordDialogView>();
                    if (trainRecordDialogView)
                    {
                        trainRecordDialogView.TrainRecordDialogController.IsAddIntegral = true;
                        trainRecordDialogView.TrainRecordDialogController.OnClickedSearch();
                        Debug.Log(
                            Tool.GetDateTimeWithSeconds(GlobalController.Instance.UserProfile.lasttime).Hour +
                            ":::" + DateTime.Now.Hour);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 添加积分
    /// </summary>
    /// <param name="trainRecords"></param>
    public void AddIntegral(List<TrainRecord> trainRecords)
    {
        // Points come from the first record only. Accuracy above 0.7 gives 30 and anything else
        // gives 15, so exactly 0.7 gives 15. A birthday doubles the points, and the ninth day in a
        // row adds 300. For example, accuracy "0.85" on a birthday with the streak gives 30 * 2 +
        // 300 = 360.
        if (trainRecords == null || trainRecords.Count <= 0)
        {
            Debug.LogError("添加积分 AddIntegral 出现trainRecords==null || trainRecords.Count <= 0 请服务器查询一下获取到的训练记录。或者是否系统时间不对");
            return;
        }

        uint integral = 0;
        // float.Parse follows the current culture and throws on text that is not a number.
        if (float.Parse(trainRecords[0].accuracy) > 0.7)
        {
            integral = 30;
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,10);
        }
        else
        {
            integral = 15;
            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,9);
        }

        // Convert.ToDateTime throws when the stored birthday text cannot be parsed.
        if (IsBirthdayToday(Convert.ToDateTime(GlobalController.Instance.UserInfo.szBirthdayDate)))
        {
            integral *= 2;
        }

        // The streak bonus needs Consecutivedays to be exactly 9 and the last submission to be
        // yesterday; 8 or 10 earns nothing extra.
        if (GlobalController.Instance.UserProfile.Consecutivedays == 9 &&
            IsYesterday(GlobalController.Instance.UserProfile.lasttime))
        {
            Debug.Log("获取用户积分:::" + integral);
            homeModel.SendUseintegralUpdate(300 + integral, trainRecords[0].accuracy);
            // The animation counts up to the same total that was sent to the model.
            homeView.StartCoroutine(IntegralAnim(integral + 300));
        }
        else
        {
            Debug.Log("获取用户积分:::" + integral);
            homeModel.SendUseintegralUpdate(integral, trainRecords[0].accuracy);
            homeView.StartCoroutine(IntegralAnim(integral));
        }

        // After the points are sent, the user info is sent as well.
        Scripts.NetWork.NetHelper.Instance.SendUserInfo();
    }

    /// <summary>
    /// 是否为今天
    /// </summary>
    /// <param name="lastTime"></param>
    /// <returns></returns>
    public bool IsToday(uint lastTime)
    {
        // Compares calendar dates only, so any time today counts.
        return Tool.GetDateTimeWithSeconds(lastTime).Date == DateTime.Now.Date;
    }

    /// <summary>
    /// 是不是生日
    /// </summary>
    /// <param name="birthday"></param>
    /// <returns></returns>
    public bool IsBirthdayToday(DateTime birthday)
    {
        // Only month and day are compared, so a birthday on 29 February matches only in leap
        // years.
        DateTime now = DateTime.Today;
        return birthday.Month == now.Month && birthday.Day == now.Day;
    }

    /// <summary>
    /// 是否为昨天
    /// </summary>
    /// <param name="lastTime"></param>
    /// <returns></returns>
    public bool IsYesterday(uint lastTime)
    {
        // On the first day of a month, with lasttime at or after yesterday's midnight, the answer
        // depends only on lasttime's day number. After a 31-day month it must be 31, after a
        // 30-day month 30, and in March 29 in a leap year or 28 otherwise.
        if (DateTime.Now.Day == 1 && Tool.GetDateTimeWithSeconds(lastTime) >= DateTime.Now.Date.AddDays(-1))
        {
            switch (DateTime.Now.Month)
            {
                case 1:
                case 2:
                case 4:
                case 6:
                case 8:
                case 9:
                case 11:
                    if (Tool.GetDateTimeWithSeconds(lastTime).Day == 31)
                    {
                        return true;
                    }

                    return false;

                case 5:
                case 7:
                case 10:
                case 12:
                    if (Tool.GetDateTimeWithSeconds(lastTime).Day == 30)
                    {
                        return true;
                    }

                    return false;

                case 3:
                    // Leap year rule: divisible by 4 but not by 100, or divisible by 400. So 2000
                    // is a leap year and 1900 is not.
                    if (DateTime.Now.Year % 4 == 0 && DateTime.Now.Year % 100 != 0 || DateTime.Now.Year % 400 == 0)
                    {
                        return Tool.GetDateTimeWithSeconds(lastTime).Day == 29;
                    }
                    else
                    {
                        return Tool.GetDateTimeWithSeconds(lastTime).Day == 28;
                    }
            }
        }

        // On every other day, and on the first when lasttime is earlier, lasttime's date must
        // equal today minus one day.
        return Tool.GetDateTimeWithSeconds(lastTime).Date == DateTime.Now.Date.AddDays(-1);
    }

    /// <summary>
    /// 添加积分动画
    /// </summary>
    /// <param name="integral"></param>
    /// <returns></returns>
    public IEnumerator IntegralAnim(uint integral)
    {
        // A coroutine that clones the points template, counts its number up from 1 to the award,
        // then flies three coin images and the main image to the shop button. If the clone is
        // null, nothing happens.
        GameObject integralAnimInstance = homeView.GetInstance(IntegralAnimPrefab);
        if (integralAnimInstance != null)
        {
            integralAnimInstance.transform.SetParent(homeView.transform.Find("AnimNode"));
            integralAnimInstance.SetActive(true);
            // The clone is reset to the centre at unit scale and stretched to fill AnimNode, since
            // both offsets are zero.
            integralAnimInstance.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
            integralAnimInstance.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            integralAnimInstance.GetComponent<RectTransform>().offsetMax=new Vector2(0f, 0f);
            integralAnimInstance.GetComponent<RectTransform>().offsetMin=new Vector2(0f, 0f);
            // Each step waits 1.5 / integral seconds, so the count always takes about 1.5 seconds.
            // For 30 points each step is 0.05 seconds. An award of 0 skips the loop, so the
            // division never runs.
            for (int i = 1; i <= integral; i++)
            {
                yield return new WaitForSeconds(1.5f / integral);
                this.SetIntegralNum(integralAnimInstance, i);
            }

            // The shop button's local position is turned into world space through its parent, then
            // into the local space of the template image's parent, so both points share one frame.
            Vector2 targetImageGlobalPosition = homeView.ShoppingButton.transform.parent
                .GetComponent<RectTransform>().TransformPoint(homeView.ShoppingButton.GetComponent<RectTransform>()
                    .localPosition);
            Vector2 targetPosition = homeView.transform.Find("AnimNode/IntegralAnimBase/Image").parent.GetComponent<RectTransform>()
                .InverseTransformPoint(targetImageGlobalPosition);

            // Shifts the target 65 right and 85 up from the button position.
            targetPosition = new Vector2(targetPosition.x + 65, targetPosition.y + 85);
            yield return new WaitForSeconds(0.2f);
            integralAnimInstance.transform.Find("Text").gameObject.SetActive(false);


            // The getter and setter look up the coin on every frame, so the move follows the
            // object by name. Each item moves and shrinks to 0.1 over 0.6 seconds, and the items
            // start 0.2 seconds apart.
            DOTween.To(
                () => { return integralAnimInstance.transform.Find("GameObject/Integral1").GetComponent<RectTransform>().localPosition; },
                v => { integralAnimInstance.transform.Find("GameObject/Integral1").GetComponent<RectTransform>().localPosition = v; },
                new Vector3(targetPosition.x, targetPosition.y, 0), 0.6f);
            integralAnimInstance.transform.Find("GameObject/Integral1")
                .DOScale(new Vector3(0.1f, 0.1f, 0), 0.6f).onComplete =
                () =>
                {
                    GlobalController.Instance.PlayVoice("Gold");
                    integralAnimInstance.transform.Find("GameObject/Integral1").gameObject.SetActive(false);
                };
            yield return new WaitForSeconds(0.2f);
            DOTween.To(
                () => { return integralAnimInstance.transform.Find("GameObject/Integral2").GetComponent<RectTransform>().localPosition; },
                v => { integralAnimInstance.transform.Find("GameObject/Integral2").GetComponent<RectTransform>().localPosition = v; },
                new Vector3(targetPosition.x, targetPosition.y, 0), 0.6f);
            integralAnimInstance.transform.Find("GameObject/Integral2")
                .DOScale(new Vector3(0.1f, 0.1f, 0), 0.6f).onComplete =
                () =>
                {
                    GlobalController.Instance.PlayVoice("Gold");
                    integralAnimInstance.transform.Find("GameObject/Integral2").gameObject.SetActive(false);
                };
            yield return new WaitForSeconds(0.2f);
            DOTween.To(
                () => { return integralAnimInstance.transform.Find("GameObject/Integral3").GetComponent<RectTransform>().localPosition; },
                v => { integralAnimInstance.transform.Find("GameObject/Integral3").GetComponent<RectTransform>().localPosition = v; },
                new Vector3(targetPosition.x, targetPosition.y, 0), 0.6f);
            integralAnimInstance.transform.Find("GameObject/Integral3")
                .DOScale(new Vector3(0.1f, 0.1f, 0), 0.6f).onComplete =
                () =>
                {
                    GlobalController.Instance.PlayVoice("Gold");
                    integralAnimInstance.transform.Find("GameObject/Integral3").gameObject.SetActive(false);
                };
            yield return new WaitForSeconds(0.2f);
            DOTween.To(
     () => { return integralAnimInstance.transform.Find("Image").GetComponent<RectTransform>().localPosition; },
     v => { integralAnimInstance.transform.Find("Image").GetComponent<RectTransform>().localPosition = v; },
     new Vector3(targetPosition.x, targetPosition.y, 0), 0.6f);
            // The last item's completion plays the sound and destroys the whole clone, which also
            // removes the coins hidden earlier.
            integralAnimInstance.transform.Find("Image")
                .DOScale(new Vector3(0.1f, 0.1f, 0), 0.6f).onComplete =
                () =>
                {
                    GlobalController.Instance.PlayVoice("Gold");
                    UnityEngine.Object.Destroy(integralAnimInstance);
                };
        }
    }

    /// <summary>
    /// 设置积分数字
    /// </summary>
    /// <param name="target"></param>
    /// <param name="integral"></param>
    public void SetIntegralNum(GameObject target, int integral)
    {
        // Writes the number into the clone's Text/Integral label; IntegralAnim calls it once per
        // count step.
        target.transform.Find("Text/Integral").GetComponent<Text>().text = integral.ToString();
    }

    /// <summary>
    /// 点击训练或者游戏入口的点击事件
    /// </summary>
    /// <param name="gameTypeCode"></param>
    public void OnGameCheck(int gameTypeCode, bool isSwitch = false)
    {
        // Entry point for every training entry click and for resuming after a game. It refills
        // CurUserTrains, applies the session and periodic check gates, and then opens the check
        // panel, requests a game list, or shows the rest screen.
        uint gameType = (uint) gameTypeCode;

        GlobalController.Instance.OnClickButton();
        // before keeps the size of the previous selection, since GetTrainById clears and refills
        // CurUserTrains.
        int before = CurUserTrains.Count;
        this.GetTrainById(gameType, isSwitch);
        // No sessions left blocks every entry after CurUserTrains has already been refilled.
        if (GlobalController.Instance.UserInfo.over_count <= 0)
        {
            Alert.Instance.ShowTip("您只剩下0次训练，请即时去医院复查！", null);
            return;
        }

        // Non-hospital accounts that are due for their check get a tip whose close opens the check
        // dialog.
        if (GlobalController.Instance.UserState.ischeck == 1 &&
            GlobalController.Instance.UserState.tongshicheck_count == 0 &&
            GlobalController.Instance.UserProfile.is_inhospital == 0)
        {
            //弹框提示
            string t = "每隔三十天需要做一次视觉检查哦，请及时完成检查。";

            Alert.Instance.ShowTip(t, () => { OnCheck(); });
            return;
        }

        if (this.CurUserTrains.Count > 0)
        {
            GlobalController.Instance.GameInfo.typeid = gameType;
            GlobalController.Instance.IsGameCheck = true;

            // A smaller, non-empty list than before, outside detection, means an entry was just
            // finished. For example, going from 3 to 2 shows the rest screen instead of the panel.
            // Its close resets the selection just as OnCloseGameCheck does.
            if (before > CurUserTrains.Count && !GlobalController.Instance.isDetection)
            {
                GlobalController.Instance.HideLoading();
                HideSceneLoading();
                TakeARest.Instance.Show(() =>
                {
                    GlobalController.Instance.SetCacheGameInfoIndex(0);
                    GlobalController.Instance.SetCahcePage(0);
                    GlobalController.Instance.OnClickButton();
                    GlobalController.Instance.IsGameCheck = false;
                    GlobalController.Instance.TargetDirId = -1;
                    GlobalController.Instance.TargetTypeId = -1;
                    CurUserTrains.Clear();
                });
              
                homeView.PlayPraiseAudio();
                return;
            }

            // The general loading overlay is shown only when the scene's own loading node is not
            // already visible.
            if (!homeView.loadingNode.activeSelf)
            {
                GlobalController.Instance.ShowLoading("");
            }

            // Cached game lists are reused except for PegList and ObservationList3D, which are
            // always requested again. The request path stores curGameType first.
            if (GlobalController.Instance.AllUserGame.ContainsKey(gameType) && gameType != (uint)GameType.PegList && gameType != (uint)GameType.ObservationList3D)
            {
                this.UserGames = GlobalController.Instance.AllUserGame[gameType];
                GlobalController.Instance.UserGames = GlobalController.Instance.AllUserGame[gameType];
                this.ShowGameCheck();
            }
            else
            {
                this.curGameType = gameType;
                homeModel.ReqUserGameList(gameType);
            }
        }
        else
        {
            // With nothing left for this type, a finished day shows the all-done tip only while
            // isTodayAllFinish holds; an unfinished day shows the rest screen. A finished day
            // whose record dialog cleared isTodayAllFinish shows nothing, and so does detection
            // mode.
            if (CurUserTrains.Count <= 0 && !GlobalController.Instance.isDetection)
            {
                if (GlobalController.Instance.isFinishTrain)
                {
                    if (GlobalController.Instance.isTodayAllFinish)
                    {
                        GlobalController.Instance.HideLoading();
                        HideSceneLoading();
                        Alert.Instance.ShowTip("您今天的任务已全部完成，明天继续哦！", null);
                        AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,9);
                    }
                }
                else
                {
                    GlobalController.Instance.HideLoading();
                    HideSceneLoading();
                    TakeARest.Instance.Show(() =>
                    {
                        GlobalController.Instance.SetCacheGameInfoIndex(0);
                        GlobalController.Instance.SetCahcePage(0);
                        GlobalController.Instance.OnClickButton();
                        GlobalController.Instance.IsGameCheck = false;
                        GlobalController.Instance.TargetDirId = -1;
                        GlobalController.Instance.TargetTypeId = -1;
                        CurUserTrains.Clear();
                    });
                 
                        homeView.PlayPraiseAudio();
                    
                }
            }
        }
    }

    /// <summary>
    /// 通过类型id获取训练序列
    /// </summary>
    /// <param name="typeid"></param>
    public void GetTrainById(uint typeid, bool select)
    {
        // Keeps only entries of the given type that still have time left. A null or empty
        // UserTrains leaves CurUserTrains empty.
        Debug.Log(typeid + "训练类型");
        CurUserTrains.Clear();
        if (UserTrains != null)
        {
            if (UserTrains.Count > 0)
            {
                for (int i = 0; i < UserTrains.Count; ++i)
                {
                    if (UserTrains[i].typeid == typeid && UserTrains[i].playtime < UserTrains[i].trainTime)
                    {
                        CurUserTrains.Add(UserTrains[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first entry with this type and direction whether or not time is left, and null
    /// when there is none. UserTrains must already be set.
    /// </summary>
    public UserTrain GetTrainByTypeAndDir(uint typeid, uint dir)
    {
        for (int i = 0; i < UserTrains.Count; i++)
        {
            if (UserTrains[i].typeid == typeid && UserTrains[i].directeye == dir)
            {
                return UserTrains[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 显示视觉检查界面
    /// </summary>
    public void ShowGameCheck()
    {
        // Resets all nine toggles to disabled, off and marked complete. It then shows one of three
        // toggle groups by game type and enables a toggle for each direction in CurUserTrains. The
        // first enabled toggle is selected, then TargetDirId may override the choice.
        // StartWithILRuntime is notified at the end even when no game list was available.
        AudioController.Instance.PlayAudio(AudioController.AudioType.PetAudio,0,false);
        if (UserGames != null && UserGames.Count > 0)
        {
            homeView.gameCheck.SetActive(true);
            homeView.eye0.interactable = false;
            homeView.eye1.interactable = false;
            homeView.eye2.interactable = false;
            homeView.cover0.interactable = false;
            homeView.cover1.interactable = false;
            homeView.cover2.interactable = false;
            homeView.redBlue0.interactable = false;
            homeView.redBlue1.interactable = false;
            homeView.redBlue2.interactable = false;
            homeView.eye0.isOn = false;
            homeView.eye1.isOn = false;
            homeView.eye2.isOn = false;
            homeView.cover0.isOn = false;
            homeView.cover1.isOn = false;
            homeView.cover2.isOn = false;
            homeView.redBlue0.isOn = false;
            homeView.redBlue1.isOn = false;
            homeView.redBlue2.isOn = false;
            homeView.eye0.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.eye1.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.eye2.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.cover0.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.cover1.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.cover2.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.redBlue0.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.redBlue1.transform.Find("Background/Complete").gameObject.SetActive(true);
            homeView.redBlue2.transform.Find("Background/Complete").gameObject.SetActive(true);
            // The panel's title comes from GameConfig for the selected type id.
            GlobalController.Instance.GameInfo.typyname =
                GameConfig.GetGameNameByGameType(GlobalController.Instance.GameInfo.typeid);
            switch (GlobalController.Instance.GameInfo.typeid)
            {
                case (uint)GameType.ObservationList:
                case (uint)GameType.ShootingList:
                case (uint)GameType.TangramList:
                case (uint)GameType.PegList:
                case (uint)GameType.ObservationList3D:
                case (uint)GameType.PaintingList:
                    homeView.eyesGameObject.SetActive(true);
                    homeView.redBlueGameObject.SetActive(false);
                    homeView.coverGameObject.SetActive(false);

                    for (int i = 0; i < CurUserTrains.Count; ++i)
                    {
                        UserTrain curTrain = CurUserTrains[i];
                        Debug.Log(string.Format(
                            "ShowGameCheck i:{0},typeid:{1},typename:{2},directeye:{3},trainTime:{4},playtime:{5}",
                            i, curTrain.typeid, curTrain.typename, curTrain.directeye, curTrain.trainTime,
                            curTrain.playtime));
                        // Entries with no time left keep their eye toggle disabled and marked
                        // complete.
                        if (curTrain.trainTime <= curTrain.playtime)
                        {
                            continue;
                        }

                        if (curTrain.directeye == (uint)DirectEye.LeftEye)
                        {
                            Debug.Log("Set homeView.eye0.interactable=true");
                            homeView.eye0.interactable = true;
                            // Listeners are cleared before adding, so repeated openings do not
                            // stack handlers on the same toggle.
                            homeView.eye0.onValueChanged.RemoveAllListeners();
                            homeView.eye0.onValueChanged.AddListener(
                                OnEyesChange);
                            homeView.eye0.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (curTrain.directeye == (uint)DirectEye.RightEye)
                        {
                            Debug.Log("Set homeView.eye1.interactable=true");
                            homeView.eye1.interactable = true;
                            homeView.eye1.onValueChanged.RemoveAllListeners();
                            homeView.eye1.onValueChanged.AddListener(
                                OnEyesChange);
                            homeView.eye1.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (curTrain.directeye == (uint)DirectEye.BothEyes)
                        {
                            Debug.Log("Set homeView.eye2.interactable=true");
                            homeView.eye2.interactable = true;
                            homeView.eye2.onValueChanged.RemoveAllListeners();
                            homeView.eye2.onValueChanged.AddListener(
                                OnEyesChange);
                            homeView.eye2.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }
                    }

                    // The default is the first enabled toggle in the order left, right, both.
                    // Setting isOn raises onValueChanged, so the handler added above also runs and
                    // writes GameInfo's direction and times.
                    if (homeView.eye0.interactable == true)
                    {
                        Debug.Log("homeView.eye0.interactable");
                        homeView.redBlueTip.gameObject.SetActive(false);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.eye0.isOn = true;
                        homeView.coverRightTip.gameObject.SetActive(true);
                        UserTrain userTrain0 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.LeftEye);
                        Text trainTime0 = homeView.coverRightTip.Find("Minutes").GetComponent<Text>();
                        // Remaining time is shown in minutes with up to two decimals: 150 seconds
                        // shows 2.5, and 100 seconds shows 1.67.
                        float minute = (float) (userTrain0.trainTime - userTrain0.playtime) / 60;
                        trainTime0.text = minute.ToString("0.##");
                    }
                    else if (homeView.eye1.interactable == true)
                    {
                        Debug.Log("homeView.eye1.interactable");
                        homeView.redBlueTip.gameObject.SetActive(false);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(true);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.eye1.isOn = true;
                        UserTrain userTrain1 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.RightEye);
                        Text trainTime1 = homeView.coverLeftTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain1.trainTime - userTrain1.playtime) / 60;
                        trainTime1.text = minute.ToString("0.##");
                    }
                    else if (homeView.eye2.interactable == true)
                    {
                        Debug.Log("homeView.eye2.interactable");
                        homeView.redBlueTip.gameObject.SetActive(false);
                        homeView.binoculusTip.gameObject.SetActive(true);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.eye2.isOn = true;
                        UserTrain userTrain2 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.BothEyes);
                        Text trainTime2 = homeView.binoculusTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain2.trainTime - userTrain2.playtime) / 60;
                        trainTime2.text = minute.ToString("0.##");
                        Debug.Log("双眼-----------、、");
                    }

                    Debug.Log(string.Format("TargetDirId:{0}", GlobalController.Instance.TargetDirId));
                    // TargetDirId 0, 1 or 2 turns on that toggle in place of the default; -1 or
                    // any other value leaves the default.
                    if (GlobalController.Instance.TargetDirId != -1)
                    {
                        switch (GlobalController.Instance.TargetDirId)
                        {
                            case 0:
                                homeView.eye0.isOn = true;
                                break;
                            case 1:
                                homeView.eye1.isOn = true;
                                break;
                            case 2:
                                homeView.eye2.isOn = true;
                                break;
                        }
                    }

                    if (GlobalController.Instance.isPlayAudio == false)
                    {
                        if (homeView.eye0.isOn)
                        {
                            // The hint clip depends on the selection: 13 for the left eye, 12 for
                            // the right, and none for both eyes.
                            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 13, true);
                        }
                        else if (homeView.eye1.isOn)
                        {
                            AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 12, true);
                        }
                    }

                    break;
                // This type uses the cover toggles with OnCoverRedBlueChange, which looks entries
                // up by the raw direction values 0 to 2.
                case (uint)GameType.SaveFrog:
                    homeView.eyesGameObject.SetActive(false);
                    homeView.coverGameObject.SetActive(true);
                    homeView.redBlueGameObject.SetActive(false);

                    for (int i = 0; i < CurUserTrains.Count; ++i)
                    {
                        if (CurUserTrains[i].directeye == (uint)DirectEye.LeftEye)
                        {
                            homeView.cover0.interactable = true;
                            homeView.cover0.onValueChanged.RemoveAllListeners();
                            homeView.cover0.onValueChanged.AddListener(
                                OnCoverRedBlueChange);
                            homeView.cover0.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (CurUserTrains[i].directeye == (uint)DirectEye.RightEye)
                        {
                            homeView.cover1.interactable = true;
                            homeView.cover1.onValueChanged.RemoveAllListeners();
                            homeView.cover1.onValueChanged.AddListener(
                                OnCoverRedBlueChange);
                            homeView.cover1.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (CurUserTrains[i].directeye == (uint)DirectEye.BothEyes)
                        {
                            homeView.cover2.interactable = true;
                            homeView.cover2.onValueChanged.RemoveAllListeners();
                            homeView.cover2.onValueChanged.AddListener(
                                OnCoverRedBlueChange);
                            homeView.cover2.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }
                    }

                    if (homeView.cover0.interactable == true)
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.cover0.isOn = true;
                        homeView.coverRightTip.gameObject.SetActive(false);
                        UserTrain userTrain0 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.LeftEye);
                        Text trainTime0 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain0.trainTime - userTrain0.playtime) / 60;
                        trainTime0.text = minute.ToString("0.##");
                    }
                    else if (homeView.cover1.interactable == true)
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.cover1.isOn = true;
                        UserTrain userTrain1 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.RightEye);
                        Text trainTime1 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain1.trainTime - userTrain1.playtime) / 60;
                        trainTime1.text = minute.ToString("0.##");
                    }
                    else
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.cover2.isOn = true;
                        UserTrain userTrain2 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.BothEyes);
                        Text trainTime2 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain2.trainTime - userTrain2.playtime) / 60;
                        trainTime2.text = minute.ToString("0.##");
                    }

                    if (GlobalController.Instance.TargetDirId != -1)
                    {
                        switch (GlobalController.Instance.TargetDirId)
                        {
                            case 0:
                                homeView.cover0.isOn = true;
                                break;
                            case 1:
                                homeView.cover1.isOn = true;
                                break;
                            case 2:
                                homeView.cover2.isOn = true;
                                break;
                        }
                    }

                    if (GlobalController.Instance.isPlayAudio == false)
                    {
                        AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio ,11,true);
                    }

                    break;
                case (uint)GameType.CatchMonsterRight1:
                // These types use the red-blue toggles and compare directeye with the raw values
                // 0, 1 and 2.
                case (uint)GameType.PathQuestionList:
                    homeView.eyesGameObject.SetActive(false);
                    homeView.redBlueGameObject.SetActive(true);
                    homeView.coverGameObject.SetActive(false);
                    for (int i = 0; i < CurUserTrains.Count; ++i)
                    {
                        if (CurUserTrains[i].directeye == 0)
                        {
                            homeView.redBlue0.interactable = true;
                            homeView.redBlue0.onValueChanged.RemoveAllListeners();
                            homeView.redBlue0.onValueChanged.AddListener(
                                OnRedBlueChange);
                            homeView.redBlue0.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (CurUserTrains[i].directeye == 1)
                        {
                            homeView.redBlue1.interactable = true;
                            homeView.redBlue1.onValueChanged.RemoveAllListeners();
                            homeView.redBlue1.onValueChanged.AddListener(
                                OnRedBlueChange);
                            homeView.redBlue1.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }

                        if (CurUserTrains[i].directeye == 2)
                        {
                            homeView.redBlue2.interactable = true;
                            homeView.redBlue2.onValueChanged.RemoveAllListeners();
                            homeView.redBlue2.onValueChanged.AddListener(
                                OnRedBlueChange);
                            homeView.redBlue2.transform.Find("Background/Complete").gameObject
                                .SetActive(false);
                        }
                    }

                    if (homeView.redBlue0.interactable == true)
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.redBlue0.isOn = true;
                        homeView.coverRightTip.gameObject.SetActive(false);
                        UserTrain userTrain0 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 0);
                        Text trainTime0 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain0.trainTime - userTrain0.playtime) / 60;
                        trainTime0.text = minute.ToString("0.##");
                    }
                    else if (homeView.redBlue1.interactable == true)
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.redBlue1.isOn = true;
                        UserTrain userTrain1 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 1);
                        Text trainTime1 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain1.trainTime - userTrain1.playtime) / 60;
                        trainTime1.text = minute.ToString("0.##");
                    }
                    else
                    {
                        homeView.redBlueTip.gameObject.SetActive(true);
                        homeView.binoculusTip.gameObject.SetActive(false);
                        homeView.coverLeftTip.gameObject.SetActive(false);
                        homeView.coverRightTip.gameObject.SetActive(false);
                        homeView.redBlue2.isOn = true;
                        UserTrain userTrain2 =
                            this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 2);
                        Text trainTime2 = homeView.redBlueTip.Find("Minutes").GetComponent<Text>();
                        float minute = (float) (userTrain2.trainTime - userTrain2.playtime) / 60;
                        trainTime2.text = minute.ToString("0.##");
                    }

                    if (GlobalController.Instance.TargetDirId != -1)
                    {
                        switch (GlobalController.Instance.TargetDirId)
                        {
                            case 0:
                                homeView.redBlue0.isOn = true;
                                break;
                            case 1:
                                homeView.redBlue1.isOn = true;
                                break;
                            case 2:
                                homeView.redBlue2.isOn = true;
                                break;
                        }
                    }

                    if (GlobalController.Instance.isPlayAudio == false)
                    {
                        AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio, 11,true);
                    }

                    break;
            }

            // Copies the direction that the toggle handlers wrote into GameInfo when a toggle was
            // turned on.
            GlobalController.Instance.CurrrentDirc = (int) GlobalController.Instance.GameInfo.dir;
            this.HideSceneLoading();
            GlobalController.Instance.HideLoading();
        }

        // Hands the selected type id to StartWithILRuntime; this call is also reached when the
        // panel was not opened.
        StartWithILRuntime.Instance.OnGameCheck((int) GlobalController.Instance.GameInfo.typeid);
    }

    /// <summary>
    /// 视觉评估选择眼睛的事件
    /// </summary>
    /// <param name="check"></param>
    public void OnEyesChange(bool check)
    {
        // The argument is ignored. Whichever eye toggle is on decides, so the handler does the
        // same work when another toggle turns off. The yellow tip bar opens even when no matching
        // entry was found.
        if (homeView.eye0.isOn)
        {
            UserTrain userTrain0 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.LeftEye);
            if (userTrain0 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.LeftEye;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                // Left-eye training shows the right cover tip and right-eye training the left one;
                // both eyes show the binocular tip.
                homeView.coverRightTip.gameObject.SetActive(true);
                GlobalController.Instance.GameInfo.traintime = userTrain0.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain0.playtime;
                homeView.coverRightTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain0.trainTime - userTrain0.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.eye1.isOn)
        {
            UserTrain userTrain1 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.RightEye);
            if (userTrain1 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.RightEye;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(true);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain1.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain1.playtime;
                homeView.coverLeftTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain1.trainTime - userTrain1.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.eye2.isOn)
        {
            UserTrain userTrain2 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.BothEyes);
            if (userTrain2 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.BothEyes;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(true);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain2.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain2.playtime;
                homeView.binoculusTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain2.trainTime - userTrain2.playtime) / 60).ToString("0.##");
            }
        }

        homeView.OpenTipBarBaseYellow();
    }

    /// <summary>
    /// 视觉评估选择遮盖的事件
    /// </summary>
    /// <param name="check"></param>
    public void OnCoverChange(bool check)
    {
        // Same lookups and GameInfo writes as OnEyesChange, but for the cover toggles and without
        // opening the yellow tip bar.
        if (homeView.cover0.isOn)
        {
            UserTrain userTrain0 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.LeftEye);
            if (userTrain0 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.LeftEye;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(true);
                GlobalController.Instance.GameInfo.traintime = userTrain0.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain0.playtime;
                homeView.coverRightTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain0.trainTime - userTrain0.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.cover1.isOn)
        {
            UserTrain userTrain1 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.RightEye);
            if (userTrain1 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.RightEye;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(true);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain1.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain1.playtime;
                homeView.coverLeftTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain1.trainTime - userTrain1.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.cover2.isOn)
        {
            UserTrain userTrain2 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, (uint)DirectEye.BothEyes);
            if (userTrain2 != null)
            {
                GlobalController.Instance.GameInfo.dir = (uint)DirectEye.BothEyes;
                homeView.redBlueTip.gameObject.SetActive(false);
                homeView.binoculusTip.gameObject.SetActive(true);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain2.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain2.playtime;
                homeView.binoculusTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain2.trainTime - userTrain2.playtime) / 60).ToString("0.##");
            }
        }
    }

    /// <summary>
    /// 视觉评估选择10度和8度的点击事件
    /// </summary>
    /// <param name="check"></param>
    public void OnRedBlueChange(bool check)
    {
        // Uses the raw direction values 0 to 2 and always shows redBlueTip, whichever toggle is
        // on.
        if (homeView.redBlue0.isOn)
        {
            UserTrain userTrain0 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 0);
            if (userTrain0 != null)
            {
                GlobalController.Instance.GameInfo.dir = 0;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain0.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain0.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain0.trainTime - userTrain0.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.redBlue1.isOn)
        {
            UserTrain userTrain1 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 1);
            if (userTrain1 != null)
            {
                GlobalController.Instance.GameInfo.dir = 1;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain1.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain1.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain1.trainTime - userTrain1.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.redBlue2.isOn)
        {
            UserTrain userTrain2 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 2);
            if (userTrain2 != null)
            {
                GlobalController.Instance.GameInfo.dir = 2;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain2.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain2.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain2.trainTime - userTrain2.playtime) / 60).ToString("0.##");
            }
        }

        homeView.OpenTipBarBaseYellow();
    }

    /// <summary>
    /// 对抑制评估设置40度和80度的点击回调
    /// </summary>
    /// <param name="check"></param>
    public void OnCoverRedBlueChange(bool check)
    {
        // Reads the cover toggles but writes the raw directions 0 to 2 and shows redBlueTip,
        // matching how the red-blue handler works.
        if (homeView.cover0.isOn)
        {
            UserTrain userTrain0 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 0);
            if (userTrain0 != null)
            {
                GlobalController.Instance.GameInfo.dir = 0;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain0.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain0.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain0.trainTime - userTrain0.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.cover1.isOn)
        {
            UserTrain userTrain1 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 1);
            if (userTrain1 != null)
            {
                GlobalController.Instance.GameInfo.dir = 1;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain1.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain1.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain1.trainTime - userTrain1.playtime) / 60).ToString("0.##");
            }
        }
        else if (homeView.cover2.isOn)
        {
            UserTrain userTrain2 =
                this.GetTrainByTypeAndDir(GlobalController.Instance.GameInfo.typeid, 2);
            if (userTrain2 != null)
            {
                GlobalController.Instance.GameInfo.dir = 2;
                homeView.redBlueTip.gameObject.SetActive(true);
                homeView.binoculusTip.gameObject.SetActive(false);
                homeView.coverLeftTip.gameObject.SetActive(false);
                homeView.coverRightTip.gameObject.SetActive(false);
                GlobalController.Instance.GameInfo.traintime = userTrain2.trainTime;
                GlobalController.Instance.GameInfo.playtime = userTrain2.playtime;
                homeView.redBlueTip.Find("Minutes").GetComponent<Text>().text =
                    ((float) (userTrain2.trainTime - userTrain2.playtime) / 60).ToString("0.##");
            }
        }

        homeView.OpenTipBarBaseYellow();
    }

    /// <summary>
    /// 关闭按钮的点击事件
    /// </summary>
    public void OnCloseGameCheck()
    {
        // Performs the same reset as the rest screen's close, then hides the panel and stops the
        // hint audio. Clearing CurUserTrains makes the next OnGameCheck start with before at 0.
        GlobalController.Instance.SetCacheGameInfoIndex(0);
        GlobalController.Instance.SetCahcePage(0);
        GlobalController.Instance.OnClickButton();
        homeView.gameCheck.SetActive(false);
        GlobalController.Instance.IsGameCheck = false;
        GlobalController.Instance.TargetDirId = -1;
        GlobalController.Instance.TargetTypeId = -1;
        AudioController.Instance.PlayAudio(AudioController.AudioType.HintAudio,0,false);
        this.CurUserTrains.Clear();
    }

    /// <summary>
    /// 获取最顶层的界面节点
    /// </summary>
    /// <returns></returns>
    public GameObject GetTopLayerNode()
    {
        return homeView.topLayerNode;
    }

    /// <summary>
    /// 拉动训练按钮开关
    /// </summary>
    public void OnClickPullButton()
    {
        GlobalController.Instance.OnClickButton();
        // Slides the dock, then flips the flag, so each click reverses the last one.
        if (isDockBarShow)
        {
            this.DoHideDock();
        }
        else
        {
            this.DoShowDock();
        }

        isDockBarShow = !isDockBarShow;
    }

    /// <summary>
    /// 执行隐藏下面的游戏快捷键和训练按钮
    /// </summary>
    public void DoHideDock()
    {
        // The dock slides to y -90 over 0.6 seconds while its content hides at once. The pull
        // button needs at least four children, which are used as its state icons.
        homeView.dockObject.transform.DOLocalMoveY(-90, 0.6f).OnComplete(() => { });
        homeView.dockContent.SetActive(false);
        homeView.pullButton.transform.GetChild(3).gameObject.SetActive(true);
        homeView.pullButton.transform.GetChild(1).gameObject.SetActive(false);
        homeView.pullButton.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// 执行显示下面的游戏快捷键和训练按钮
    /// </summary>
    public void DoShowDock()
    {
        homeView.pullButton.transform.GetChild(3).gameObject.SetActive(false);
        // The dock slides back to y 0 over 0.6 seconds, and its content and icons switch back
        // right away.
        homeView.dockObject.transform.DOLocalMoveY(0f, 0.6f).OnComplete(() => { });
        homeView.dockContent.SetActive(true);
        homeView.pullButton.transform.GetChild(1).gameObject.SetActive(true);
        homeView.pullButton.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// 通过医生id获取医生的名字
    /// </summary>
    /// <param name="doctorID"></param>
    /// <returns></returns>
    public string GetDoctorNameByDoctorId(uint doctorID)
    {
        // Returns the first doctor with this id, or an empty string when none matches. Doctors
        // must not be null.
        for (int i = 0; i < Doctors.Count; i++)
        {
            if (Doctors[i].doctorid == doctorID)
            {
                return Doctors[i].szname;
            }
        }

        return "";
    }

    /// <summary>
    /// 点击视觉训练方案的按钮
    /// </summary>
    public void ReqUserTrainList()
    {
        // Shows loading text and sends the request through NetHelper; the result does not come
        // back through this method.
        GlobalController.Instance.ShowLoading("方案正在生成中");
        Scripts.NetWork.NetHelper.Instance.SendUseTrainList();
    }

    /// <summary>
    /// 初始化训练按钮
    /// </summary>
    public void InitTrainIcon()
    {
        // Order matters. The buttons are refreshed from AllTrainList first, so CheckCompleteTrain
        // and OnGameCheck read the new UserTrains. A pending game check resumes instead of hiding
        // the loading screen, and the first pass after setup also runs ShowMsg.
        UpdateTrainList(GlobalController.Instance.AllTrainList);
        Debug.Log($"InitTrainIcon GlobalController.Instance.isDetection:{GlobalController.Instance.isDetection}");
        if (!GlobalController.Instance.isDetection)
            CheckCompleteTrain();
        InitPet();
        if (GlobalController.Instance.IsGameCheck)
            OnGameCheck((int) GlobalController.Instance.GameInfo.typeid);
        else
            HideSceneLoading();
        if (IsInit)
        {
            IsInit = false;
            ShowMsg();
        }
    }

    /// <summary>
    /// 游戏结束之后更新训练队列中相应的时间
    /// </summary>
    /// <param name="typeName">游戏类型的名称</param>
    /// <param name="dir">方向</param>
    /// <param name="playTime">游戏训练的秒数</param>
    public void UpdateTrainListTime(string typeName, uint dir, uint playTime)
    {
        // Adds the played seconds to every entry with this type name and direction. UserTrain is a
        // reference type and SortTrainList keeps the same objects, so UserTrains sees the new
        // playtime at once.
        for (int i = 0; i < GlobalController.Instance.AllTrainList.Count; i++)
        {
            UserTrain userTrain = GlobalController.Instance.AllTrainList[i];
            if (userTrain.typename == typeName && userTrain.directeye == dir)
            {
                userTrain.playtime += playTime;
                GlobalController.Instance.AllTrainList[i] = userTrain;
                Debug.Log(userTrain.typename + "---" + userTrain.directeye + "---" + userTrain.trainTime +
                          "---" + userTrain.playtime);
            }
        }
    }

    /// <summary>
    /// 初始化界面的按钮点击事件
    /// </summary>
    private void InitButtonClick()
    {
        // Listeners are appended and never removed here, so each InitWithView adds another set.
        homeView.upArrowTip.onClick.AddListener(this.DoAnimAntiClockwise);
        homeView.downArrowTip.onClick.AddListener(this.DoAnimClockwise);
        homeView.dailyTask.GetComponent<Button>().onClick.AddListener(this.OnDailyTask);
        homeView.recharge.GetComponent<Button>().onClick.AddListener(this.OnRecharge);
        homeView.account.GetComponent<Button>().onClick.AddListener(this.OnAccount);
        homeView.check.GetComponent<Button>().onClick.AddListener(this.OnCheck);
        homeView.exit.GetComponent<Button>().onClick.AddListener(this.OnExit);
        homeView.ShoppingButton.onClick.AddListener(this.OnShopping);
        homeView.userProfile.GetComponent<Button>().onClick.AddListener(this.OnUserProfile);
        homeView.guide.GetComponent<Button>().onClick.AddListener(this.OnGuide);
        homeView.treatmentEnhance.GetComponent<Button>().onClick.AddListener(this.OnTreatmentEnhance);
        homeView.FAQ.GetComponent<Button>().onClick.AddListener(this.OnFAQ);
        homeView.instructions.GetComponent<Button>().onClick.AddListener(this.OnInstructions);
        homeView.copyright.GetComponent<Button>().onClick.AddListener(this.OnCopyright);

        // A local array separate from the buttons field but read from the same typeList. Each
        // lambda captures its own button because the variable is declared inside the loop.
        Button[] buttons = homeView.typeList.gameObject.GetComponentsInChildren<Button>();
        for (int i = 0; i < buttons.Length; i++)
        {
            var button = buttons[i];
            button.onClick.AddListener(() =>
            {
                // The button name must be an integer type id, or int.Parse throws on click. A
                // click always leaves detection mode and passes isSwitch as true.
                int type = int.Parse(button.name);
                GlobalController.Instance.isDetection = false;
                this.OnGameCheck(type, true);
            });
        }

        this.homeView.gameCheckExitButton.onClick.AddListener(
            this.OnCloseGameCheck);

        homeView.pullButton.GetComponent<Button>().onClick.AddListener(this.OnClickPullButton);
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="trainList"></param>
    /// <returns></returns>
    public List<UserTrain> SortTrainList(List<UserTrain> trainList)
    {
        // Orders entries by slot in a 75-slot array. The seven listed types use bases 0, 3, 6 up
        // to 18, plus directeye; any other type uses typeid + directeye. For example, Tangram
        // direction 2 lands in slot 2, and a type id of 22 with direction 1 lands in slot 23. Two
        // entries on one slot keep the later one, and a slot of 75 or more throws.
        UserTrain[] trains = new UserTrain[75];
        List<UserTrain> userTrainList = new List<UserTrain>();
        for (int i = 0; i < trainList.Count; ++i)
        {
            UserTrain userTrain = trainList[i];
            if (userTrain.typeid == (uint)GameType.TangramList)
            {
                int index = (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else if (userTrain.typeid == (uint)GameType.ObservationList)
            {
                int index = 3 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else if (userTrain.typeid == (uint)GameType.ShootingList)
            {
                int index = 6 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else if (userTrain.typeid == (uint)GameType.SaveFrog)
            {
                int index = 9 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else if (userTrain.typeid == (uint)GameType.CatchMonsterRight1)
            {
                int index = 12 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else if (userTrain.typeid == (uint)GameType.PathQuestionList)
            {
                int index = 15 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }   else if (userTrain.typeid == (uint)GameType.PegList)
            {
                int index = 18 + (int) userTrain.directeye;
                trains[index] = userTrain;
            }
            else
            {
                int index = (int) (userTrain.typeid + userTrain.directeye);
                trains[index] = userTrain;
            }
        }

        // Empty slots are skipped, so the result is compact and follows slot order rather than
        // input order.
        for (int i = 0; i < trains.Length; ++i)
        {
            if (trains[i] != null)
            {
                userTrainList.Add(trains[i]);
            }
        }

        return userTrainList;
    }

    /// <summary>
    /// 加载dialog
    /// </summary>
    /// <param name="dialogName"></param>
    private void LoadDialog(string dialogName)
    {
        // Loads the prefab from Resources under "Prefabs/", creates it under the view's dialog
        // node, and resets its local position and scale so it appears centred at natural size.
        GameObject dialog =
            GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/" + dialogName), homeView.dialogNode.transform);
        if (dialog)
        {
            dialog.transform.SetParent(homeView.dialogNode.transform);
            dialog.transform.localPosition = Vector3.zero;
            dialog.transform.localScale = Vector3.one;
        }
    }
}
