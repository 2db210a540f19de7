/*
 * Controls the vision-check dialog. The view's Awake calls InitWithView, which binds the buttons
 * and creates a fresh CheckData; each OnEnable preselects the two vision dropdowns from the
 * clinic's stored corrected sight. Starting a check copies the dropdown captions into checkData,
 * then opens the simultaneous-vision dialog when in-hospital status and tongshicheck_count allow
 * it. Results go to the model through one of two requests chosen by profile flags. Closing hides
 * the view, clears isDetection and shows the guide on the home view's daily task.
 */
using System;
using System.Collections.Generic;
using Scripts.Entity;
using Scripts.Home.Check;
using UnityEngine;
using UnityEngine.UI;

public class CheckDialogController
{
    // 实例
    private static readonly CheckDialogController singleInstance = new CheckDialogController();

    public static CheckDialogController Instance
    {
        get { return CheckDialogController.singleInstance; }
    }

    // 数据
    public CheckData checkData;

    // 界面
    private CheckDialogView checkDialogView;
// 模块
    private CheckDialogModel checkDialogModel;
    
    
    // 弹窗内容
    Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();

    // 构造方法
    private CheckDialogController()
    {
    }

    public void InitWithView(BaseView view)
    {
        checkDialogView = view as CheckDialogView;
        checkDialogModel = CheckDialogModel.Instance;
        // Replaced on every InitWithView, so values gathered before are dropped.
        checkData = new CheckData();
        checkDialogModel.Init();
        InitButtonClick();
    }

    public void OnEnable()
    {
        // float.Parse throws if the stored sight is not numeric text in the current culture's
        // format.
        checkDialogView.LeftVisionDropdown.value =
            GetIndexByVision(float.Parse(GlobalController.Instance.ClinicInfo.redress_sight_lefteye));
        checkDialogView.RightVisionDropdown.value =
            GetIndexByVision(float.Parse(GlobalController.Instance.ClinicInfo.redress_sight_righteye));

        GuideController.Instance.ShowGuide(false, null, 6);
    }

    /// <summary>
    /// Maps the sixteen listed values from 0.1 to 2.0 to indices 0 to 15 by halving the range, e.g.
    /// 0.8 is above 0.5, at most 0.9 and above 0.7, so it returns 10. Only exact float equality
    /// matches, so any other value, such as 0.35 or 3, falls through to 0, the same as 0.1.
    /// </summary>
    public int GetIndexByVision(float vision)
    {
        if (vision <= 0.5f)
        {
            if (vision <= 0.2f)
            {
                if (vision <= 0.12f)
                {
                    if (vision == 0.1f)
                    {
                        return 0;
                    }

                    if (vision == 0.12f)
                    {
                        return 1;
                    }
                }
                else
                {
                    if (vision == 0.15f)
                    {
                        return 2;
                    }

                    if (vision == 0.2f)
                    {
                        return 3;
                    }
                }
            }
            else
            {
                if (vision <= 0.3f)
                {
                    if (vision == 0.25f)
                    {
                        return 4;
                    }

                    if (vision == 0.3f)
                    {
                        return 5;
                    }
                }
                else
                {
                    if (vision == 0.4f)
                    {
                        return 6;
                    }

                    if (vision == 0.5f)
                    {
                        return 7;
                    }
                }
            }
        }
        else
        {
            if (vision <= 0.9f)
            {
                if (vision <= 0.7f)
                {
                    if (vision == 0.6f)
                    {
                        return 8;
                    }

                    if (vision == 0.7f)
                    {
                        return 9;
                    }
                }
                else
                {
                    if (vision == 0.8f)
                    {
                        return 10;
                    }

                    if (vision == 0.9f)
                    {
                        return 11;
                    }
                }
            }
            else
            {
                if (vision <= 1.2f)
                {
                    if (vision == 1f)
                    {
                        return 12;
                    }

                    if (vision == 1.2f)
                    {
                        return 13;
                    }
                }
                else
                {
                    if (vision == 1.5f)
                    {
                        return 14;
                    }

                    if (vision == 2f)
                    {
                        return 15;
                    }
                }
            }
        }

        return 0;
    }

    public void ViewNewestReport()
    {
        // Writes the chosen sight back to ClinicInfo first, so the next OnEnable preselects the
        // same dropdown values.
        UpdateVision();
        Amblyopia.Tool.LoadDialog("Check/ReportDetailDialog", this.checkDialogView.transform.parent.gameObject)
            .GetComponent<ReportDetailDialogView>().reportDetailDialogController.UpdateReportInfoWithNewestData(
                checkData);
    }

    public void UpdateVision()
    {
        // These strings are parsed again in OnEnable, so they must hold numeric text.
        GlobalController.Instance.ClinicInfo.redress_sight_lefteye = checkData.lefteyedegree;
        GlobalController.Instance.ClinicInfo.redress_sight_righteye = checkData.righteyedegree;
    }

    // 点击同视功能
    public void OnClickedSimultaneousPerception()
    {
        GlobalController.Instance.OnClickButton();
        // 没有像本次日常随访那样,在home场景查看同视功能次数的位置
        if ((GlobalController.Instance.UserProfile.is_inhospital == 0 &&
             GlobalController.Instance.UserState.tongshicheck_count == 0) ||
            GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            Amblyopia.Tool.LoadDialog("Check/CheckItem/SimultaneousVisionCheckTopLayer", HomeController.Instance.GetTopLayerNode());
        }
        else
        {
            Alert.Instance.ShowWarn("您已经检查过同视功能，距离下次检查还有" +
                                    GlobalController.Instance.UserState.tongshicheck_count + "天");
        }
    }

    // 点击常规检查
    public void OnNormalCheck()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/CheckItem/NormalCheckTopLayer",
            HomeController.Instance.GetTopLayerNode());
    }

    // 融合检查
    public void OnFuseCheck()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/CheckItem/BlendDetection", HomeController.Instance.GetTopLayerNode());
    }

    // 立体视检查
    public void OnStereopsisCheck()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/CheckItem/StereopsisDetection", HomeController.Instance.GetTopLayerNode());
    }

    // 开始检查
    public void OnStartCheck()
    {
        GlobalController.Instance.OnClickButton();

        // Set before the gate, so it stays true on the warning path until OnClose clears it.
        GlobalController.Instance.isDetection = true;
        // 没有像本次日常随访那样,在home场景查看同视功能次数的位置
        if ((GlobalController.Instance.UserProfile.is_inhospital == 0 &&
             GlobalController.Instance.UserState.tongshicheck_count == 0) ||
            GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            // captionText holds the label of the selected option, so the sight is stored as text
            // such as "0.8".
            checkData.lefteyedegree = checkDialogView.LeftVisionDropdown.captionText.text;
            checkData.righteyedegree = checkDialogView.RightVisionDropdown.captionText.text;

            Amblyopia.Tool.LoadDialog("Check/CheckItem/SimultaneousVisionCheckTopLayer", HomeController.Instance.GetTopLayerNode());
        }
        else
        {
            Alert.Instance.ShowWarn("您已经检查过同视功能，距离下次检查还有" +
                                    GlobalController.Instance.UserState.tongshicheck_count + "天");
        }
    }

    // 查看报告
    public void OnClickedViewReport()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Check/ViewReportDialog", this.checkDialogView.transform.parent.gameObject);
    }
    
    public void OnSubmitCheckData()
    {
        // In-hospital users or users with is_check set get an exam record added; all others submit
        // the check data.
        if (GlobalController.Instance.UserProfile.is_inhospital == 1 || GlobalController.Instance.UserProfile.is_check == 1)
        {
            checkDialogModel.OnUserAddExaminerecord(checkData);
        }
        else
        {
            checkDialogModel.SubmitCheckData(checkData);
        }
    }

    // 关闭弹窗
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        checkDialogView.Hide();
        // Clearing isDetection after Hide marks that no check is in progress.
        GlobalController.Instance.isDetection = false;
        // homeView is found on the Canvas during the view's InitUI; the guide then points at its
        // daily-task image.
        GuideController.Instance.ShowGuide(true, checkDialogView.homeView.dailyTask.GetComponent<Image>(), 0);
    }

    // 按钮监听
    private void InitButtonClick()
    {
        // 关闭弹窗
        this.checkDialogView.closeButton.onClick.AddListener(OnClose);
        // The spatial-frequency button opens the normal check.
        this.checkDialogView.simultaneousPerceptionButton.onClick.AddListener(OnClickedSimultaneousPerception);
        this.checkDialogView.spatialFrequencyButton.onClick.AddListener(OnNormalCheck);
        this.checkDialogView.fuseCheckButton.onClick.AddListener(OnFuseCheck);
        this.checkDialogView.stereopsisCheckButton.onClick.AddListener(OnStereopsisCheck);
        this.checkDialogView.startCheckButton.onClick.AddListener(OnStartCheck);
        this.checkDialogView.viewReportButton.onClick.AddListener(OnClickedViewReport);
    }
}
