/*
 * Fills a report dialog with patient details and eye-check results, and mirrors the finished text
 * into a second view that the save and print buttons capture. InitWithView must run first: it
 * stores the dialog view, initialises the shared model, finds the screenshot view and wires the
 * close, save and print buttons. UpdateReportInfo draws everything from one stored exam record.
 * UpdateReportInfoWithNewestData combines the current check with the global user profile and
 * clinic info. Both turn numeric codes and measurement strings into display text and end by
 * copying every label into the screenshot view. A stored report is requested through the model
 * using reportId.
 */
using Scripts.Home.Check;
using Scripts.HomeModule.UserProfile;
using System.Collections.Generic;
using UnityEngine;

//[报告]
public class ReportDetailDialogController
{
    /// <summary>
    /// Created eagerly when the class is first used; the private constructor below leaves this as
    /// the only instance, so the view, model and listeners are shared by every caller.
    /// </summary>
    private static readonly ReportDetailDialogController singleInstance = new ReportDetailDialogController();
    public static ReportDetailDialogController Instance
    {
        get { return singleInstance; }
    }

    /// <summary>
    /// Set by callers before GetReportByReportId; the default 0 means no stored report, and the
    /// lookup is then skipped.
    /// </summary>
    public uint reportId = 0;
    private ReportDetailDialogView reportDetailDialogView;
    private ReportDetailDialogModel reportDetailDialogModel;

    /// <summary>
    /// Stays null until InitButtonClick finds it, and SetReportDetailDialogViewScreenshot
    /// dereferences it, so both update methods depend on InitWithView having run.
    /// </summary>
    private ReportDetailDialogViewScreenshot reportDetailDialogViewScreenshot;
    private Dictionary<System.Enum, GameObject> contentObjects = new Dictionary<System.Enum, GameObject>();

    private ReportDetailDialogController() { }
    /// <summary>
    /// The cast uses 'as', so a BaseView of another type leaves the view null and the first label
    /// write or AddListener call throws. The model is initialised again on every call.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        reportDetailDialogView = view as ReportDetailDialogView;
        reportDetailDialogModel = ReportDetailDialogModel.Instance;
        reportDetailDialogModel.Init();
        InitButtonClick();
    }

    //通过以前的报告
    public void GetReportByReportId()
    {
        if (reportId > 0)
        {
            reportDetailDialogModel.SearchCheckReport(reportId);
        }
    }

    /// <summary>
    /// Writes every label from a single stored exam record, then syncs the screenshot view.
    /// Switches with no default leave a label untouched for unlisted codes, so it keeps the text
    /// from the previously shown report.
    /// </summary>
    public void UpdateReportInfo(Scripts.Entity.ExamData examData)
    {
        Debug.Log("------------报告数据--1");
        // checktime goes through the same Tool helper that the newest-data path uses with seconds,
        // so both paths format the date to the second.
        reportDetailDialogView.examDate.text = Amblyopia.Tool.GetDateTimeWithSeconds(examData.checktime).ToString("yyyy-MM-dd HH:mm:ss");

        reportDetailDialogView.userNameText.text = examData.szName;
        // Only "0" shows 男 (male); any other value, including an empty string, shows 女 (female).
        reportDetailDialogView.sexText.text = examData.szSex == "0" ? "男" : "女";
        // An empty birthday gives a blank label; any other string goes through Convert.ToDateTime,
        // which throws FormatException if it cannot be read as a date.
        if (examData.szBirthdayDate != "")
        {
            reportDetailDialogView.birthdayText.text = System.Convert.ToDateTime(examData.szBirthdayDate).ToString("yyyy-MM-dd");
        }
        else
        {
            reportDetailDialogView.birthdayText.text = "";
        }
        reportDetailDialogView.phoneText.text = examData.szMobile;
        // Replace strips every space in the address, not just the spaces at the ends.
        reportDetailDialogView.addressText.text = examData.szAddress.Replace(" ", "");
        Debug.Log(examData.szAddress + "--------------------地址");

        reportDetailDialogView.ucva_righteyeText.text = examData.ucva_righteye;
        reportDetailDialogView.ucva_lefteyeText.text = examData.ucva_lefteye;

        reportDetailDialogView.redress_sight_righteyeText.text = examData.redress_sight_righteye;
        reportDetailDialogView.redress_sight_lefteyeText.text = examData.redress_sight_lefteye;

        // Refraction uses FormatRefractive, while the Dc and Ds values use FormatRefractiveStatus;
        // both are helpers on the view.
        reportDetailDialogView.rquguangText.text = reportDetailDialogView.FormatRefractive(examData.rquguang);
        reportDetailDialogView.rDcText.text = reportDetailDialogView.FormatRefractiveStatus(examData.rDc);
        reportDetailDialogView.rDsText.text = reportDetailDialogView.FormatRefractiveStatus(examData.rDs);

        reportDetailDialogView.lquguangText.text = reportDetailDialogView.FormatRefractive(examData.lquguang);
        reportDetailDialogView.lDcText.text = reportDetailDialogView.FormatRefractiveStatus(examData.lDc);
        reportDetailDialogView.lDsText.text = reportDetailDialogView.FormatRefractiveStatus(examData.lDs);

        // Codes 0–3 map to normal, esotropia, exotropia and not selected; any other code leaves
        // the label as it was.
        switch (examData.rNorml)
        {
            case 0:
                reportDetailDialogView.rNormlText.text = "正常";
                break;
            case 1:
                reportDetailDialogView.rNormlText.text = "内斜视";
                break;
            case 2:
                reportDetailDialogView.rNormlText.text = "外斜视";
                break;
            case 3:
                reportDetailDialogView.rNormlText.text = "未选择";
                break;
        }

        switch (examData.lNorml)
        {
            case 0:
                reportDetailDialogView.lNormlText.text = "正常";
                break;
            case 1:
                reportDetailDialogView.lNormlText.text = "内斜视";
                break;
            case 2:
                reportDetailDialogView.lNormlText.text = "外斜视";
                break;
            case 3:
                reportDetailDialogView.lNormlText.text = "未选择";
                break;
        }

        // Builds a semicolon-separated list of reason names from the comma-separated codes. Empty
        // entries, such as those from "a,,b" or a trailing comma, are skipped.
        string resion = "";
        int resionNum = 0;
        string[] reasons = examData.resion.Split(',');
        for (int reasonIndex = 0; reasonIndex < reasons.Length; reasonIndex++)
        {
            if (reasons[reasonIndex] != null && reasons[reasonIndex] != "")
            {
                // int.Parse throws on a non-numeric entry such as "x", which aborts the rest of
                // this method, including the screenshot sync.
                int reason = int.Parse(reasons[reasonIndex]);
                if (!double.IsNaN(reason))
                {
                    switch (reason)
                    {
                        case (int)AmblyopiaReason.Ametropia:
                            // resionNum counts only recognised codes, so the separator goes before
                            // every name except the first. Unknown codes add nothing and do not
                            // count. A code listed twice, for example the Ametropia value twice,
                            // shows 屈光不正;屈光不正.
                            if (resionNum == 0)
                            {
                                resion += "屈光不正";
                            }
                            else
                            {
                                resion += ";屈光不正";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.Strabismus:
                            if (resionNum == 0)
                            {
                                resion += "斜视性弱视";
                            }
                            else
                            {
                                resion += ";斜视性弱视";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.FormDeprivation:
                            if (resionNum == 0)
                            {
                                resion += "行觉剥夺性弱视(先天性白内障，先天性上睑下垂)";
                            }
                            else
                            {
                                resion += ";行觉剥夺性弱视(先天性白内障，先天性上睑下垂)";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.Anisometropia:
                            if (resionNum == 0)
                            {
                                resion += "屈光参差";
                            }
                            else
                            {
                                resion += ";屈光参差";
                            }
                            resionNum++;
                            break;
                    }
                }
            }
        }
        reportDetailDialogView.resionText.text = resion;

        // 0 is right eye, 1 left eye, 2 both eyes, 3 not selected; other values leave the label
        // unchanged.
        switch (examData.eyetypeid)
        {
            case 0:
                reportDetailDialogView.eyetypeidText.text = "右眼弱视";
                break;
            case 1:
                reportDetailDialogView.eyetypeidText.text = "左眼弱视";
                break;
            case 2:
                reportDetailDialogView.eyetypeidText.text = "双眼弱视";
                break;
            case 3:
                reportDetailDialogView.eyetypeidText.text = "未选择";
                break;
        }

        // Unlike the other switches, this one has a default, so the nystagmus label is always
        // overwritten.
        switch (examData.nystagmus)
        {
            case 0:
                reportDetailDialogView.nystagmusText.text = "否";
                break;
            case 1:
                reportDetailDialogView.nystagmusText.text = "是";
                break;
            default:
                reportDetailDialogView.nystagmusText.text = "无";
                break;
        }

        // Codes 0–6 each have their own text. Code 2 also changes how a zero divide or fucou is
        // shown further down.
        switch (examData.simult)
        {
            case 0:
                reportDetailDialogView.simultText.text = "左眼被抑制";
                break;
            case 1:
                reportDetailDialogView.simultText.text = "右眼被抑制";
                break;
            case 2:
                reportDetailDialogView.simultText.text = "有同时视";
                break;
            case 3:
                reportDetailDialogView.simultText.text = "内斜";
                break;
            case 4:
                reportDetailDialogView.simultText.text = "外斜";
                break;
            case 5:
                reportDetailDialogView.simultText.text = "右上斜";
                break;
            case 6:
                reportDetailDialogView.simultText.text = "左上斜";
                break;
        }

        // An empty string gives a blank label, and "999" gives fixed text. Any other value must
        // parse as a float, or float.Parse throws.
        if (examData.horizontal == "")
        {
            reportDetailDialogView.horizontalText.text = "";
        }
        else
        {
            if (examData.horizontal == "999")
            {
                reportDetailDialogView.horizontalText.text = "显斜";
            }
            else
            {
                // The sign picks the prefix and the magnitude follows. For example, "-3.5" gives
                // "BO 3.5", which is shown as "BO 3.5△". Zero gives an empty string, which is
                // shown as a bare "0" with no triangle.
                string horizontalStr = float.Parse(examData.horizontal) == 0 ? "" :
               (float.Parse(examData.horizontal) > 0 ? "BI " + Mathf.Abs((float.Parse(examData.horizontal))).ToString() : "BO " + Mathf.Abs((float.Parse(examData.horizontal))).ToString());
                reportDetailDialogView.horizontalText.text = horizontalStr == "" ? "0" : horizontalStr + "△";
            }
        }
        if (examData.vertical == "")
        {
            reportDetailDialogView.verticalText.text = "";
        }
        else
        {
            if (examData.vertical == "999")
            {
                reportDetailDialogView.verticalText.text = "显斜";
            }
            else
            {
                // Positive values get the L/R prefix and negative ones R/L. For example, "2" shows
                // "L/R 2△", and "-1" shows "R/L 1△".
                string verticalStr = float.Parse(examData.vertical) == 0 ? "" :
               (float.Parse(examData.vertical) > 0 ? "L/R " + Mathf.Abs((float.Parse(examData.vertical))).ToString() : "R/L " + Mathf.Abs((float.Parse(examData.vertical))).ToString());
                reportDetailDialogView.verticalText.text = verticalStr == "" ? "0" : verticalStr + "△";
            }
        }

        // The label is blank for 999, and for 0 unless simult is 2. With simult 2 and divide 0 it
        // shows "0△", and divide 6 shows "6△" whatever simult is.
        if ((examData.divide == 0 && examData.simult != 2) || (examData.divide == 999))
        {
            reportDetailDialogView.divideText.text = "";
        }
        else
        {
            reportDetailDialogView.divideText.text = examData.divide + "△";
        }

        // Same rule as divide: blank for 999, and blank for 0 unless simult is 2.
        if ((examData.fucou == 0 && examData.simult != 2) || examData.fucou == 999)
        {
            reportDetailDialogView.fucouText.text = "";
        }
        else
        {
            reportDetailDialogView.fucouText.text = examData.fucou + "△";
        }

        // The three listed values all show the no-stereopsis text. Anything else is shown with a
        // seconds mark; for example, 400 becomes "400″".
        if (examData.stere == 0 || examData.stere == 999 || examData.stere == 1200)
        {
            reportDetailDialogView.stereText.text = "无立体视";
        }
        else
        {
            reportDetailDialogView.stereText.text = examData.stere + "″";
        }

        // Cleared on each update so that suggestion text left by an earlier report does not carry
        // over.
        reportDetailDialogView.suggestText.text = "";

        // Must run last, because it copies the labels exactly as they stand at this moment.
        SetReportDetailDialogViewScreenshot();
    }

    /// <summary>
    /// Builds the report for the check just made. Profile fields come from
    /// GlobalController.UserProfile, the baseline clinical fields from ClinicInfo, and the
    /// corrected acuity and binocular measurements from checkData.
    /// </summary>
    public void UpdateReportInfoWithNewestData(Scripts.Entity.CheckData checkData)
    {

        // The tick difference divided by TicksPerSecond gives whole seconds since the Unix epoch.
        // For example, 250,000,000 ticks after the epoch gives 25. This is the same unit the
        // stored path passes from checktime.
        reportDetailDialogView.examDate.text = Amblyopia.Tool.GetDateTimeWithSeconds((System.DateTime.Now.ToUniversalTime().Ticks - System.DateTime.UnixEpoch.Ticks) / System.TimeSpan.TicksPerSecond).ToString("yyyy-MM-dd HH:mm:ss");

        reportDetailDialogView.userNameText.text = GlobalController.Instance.UserProfile.szName;
        reportDetailDialogView.sexText.text = GlobalController.Instance.UserProfile.szSex == "0" ? "男" : "女";
        if (GlobalController.Instance.UserProfile.szBirthdayDate != "")
        {
            reportDetailDialogView.birthdayText.text = System.Convert.ToDateTime(GlobalController.Instance.UserProfile.szBirthdayDate).ToString("yyyy-MM-dd");
        }
        else
        {
            reportDetailDialogView.birthdayText.text = "";
        }

        reportDetailDialogView.phoneText.text = GlobalController.Instance.UserProfile.szMobile;
        // Province, city and address are joined directly, with spaces kept, unlike the stored
        // path, which removes them.
        reportDetailDialogView.addressText.text = GlobalController.Instance.UserProfile.szPriove + GlobalController.Instance.UserProfile.szCity + GlobalController.Instance.UserProfile.szAddress;

        // The corrected acuity labels take the degree fields of checkData, while the uncorrected
        // ones below come from ClinicInfo.
        reportDetailDialogView.redress_sight_righteyeText.text = checkData.righteyedegree;
        reportDetailDialogView.redress_sight_lefteyeText.text = checkData.lefteyedegree;

        reportDetailDialogView.ucva_righteyeText.text = GlobalController.Instance.ClinicInfo.ucva_righteye;
        reportDetailDialogView.ucva_lefteyeText.text = GlobalController.Instance.ClinicInfo.ucva_lefteye;

        reportDetailDialogView.rquguangText.text = reportDetailDialogView.FormatRefractive(GlobalController.Instance.ClinicInfo.rquguang);
        reportDetailDialogView.rDcText.text = reportDetailDialogView.FormatRefractiveStatus(GlobalController.Instance.ClinicInfo.rDc);
        reportDetailDialogView.rDsText.text = reportDetailDialogView.FormatRefractiveStatus(GlobalController.Instance.ClinicInfo.rDs);

        reportDetailDialogView.lquguangText.text = reportDetailDialogView.FormatRefractive(GlobalController.Instance.ClinicInfo.lquguang);
        reportDetailDialogView.lDcText.text = reportDetailDialogView.FormatRefractiveStatus(GlobalController.Instance.ClinicInfo.lDc);
        reportDetailDialogView.lDsText.text = reportDetailDialogView.FormatRefractiveStatus(GlobalController.Instance.ClinicInfo.lDs);

        switch (GlobalController.Instance.ClinicInfo.rNorml)
        {
            case 0:
                reportDetailDialogView.rNormlText.text = "正常";
                break;
            case 1:
                reportDetailDialogView.rNormlText.text = "内斜视";
                break;
            case 2:
                reportDetailDialogView.rNormlText.text = "外斜视";
                break;
            case 3:
                reportDetailDialogView.rNormlText.text = "未选择";
                break;
        }

        // Nystagmus is set between the two strabismus labels here; the labels are independent, so
        // this order has no effect.
        switch (GlobalController.Instance.ClinicInfo.nystagmus)
        {
            case 0:
                reportDetailDialogView.nystagmusText.text = "否";
                break;
            case 1:
                reportDetailDialogView.nystagmusText.text = "是";
                break;
            default:
                reportDetailDialogView.nystagmusText.text = "无";
                break;
        }

        switch (GlobalController.Instance.ClinicInfo.lNorml)
        {
            case 0:
                reportDetailDialogView.lNormlText.text = "正常";
                break;
            case 1:
                reportDetailDialogView.lNormlText.text = "内斜视";
                break;
            case 2:
                reportDetailDialogView.lNormlText.text = "外斜视";
                break;
            case 3:
                reportDetailDialogView.lNormlText.text = "未选择";
                break;
        }

        string resion = "";
        int resionNum = 0;
        // ClinicInfo.resion must not be null, because Split is called on it directly. The parsing
        // and separator rules are the same as in the stored path.
        string[] reasons = GlobalController.Instance.ClinicInfo.resion.Split(',');
        for (int reasonIndex = 0; reasonIndex < reasons.Length; reasonIndex++)
        {
            if (reasons[reasonIndex] != null && reasons[reasonIndex] != "")
            {

                int reason = int.Parse(reasons[reasonIndex]);
                if (!double.IsNaN(reason))
                {
                    switch (reason)
                    {
                        case (int)AmblyopiaReason.Ametropia:
                            if (resionNum == 0)
                            {
                                resion += "屈光不正";
                            }
                            else
                            {
                                resion += ";屈光不正";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.Strabismus:
                            if (resionNum == 0)
                            {
                                resion += "斜视性弱视";
                            }
                            else
                            {
                                resion += ";斜视性弱视";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.FormDeprivation:
                            if (resionNum == 0)
                            {
                                resion += "行觉剥夺性弱视(先天性白内障，先天性上睑下垂)";
                            }
                            else
                            {
                                resion += ";行觉剥夺性弱视(先天性白内障，先天性上睑下垂)";
                            }
                            resionNum++;
                            break;
                        case (int)AmblyopiaReason.Anisometropia:
                            if (resionNum == 0)
                            {
                                resion += "屈光参差";
                            }
                            else
                            {
                                resion += ";屈光参差";
                            }
                            resionNum++;
                            break;
                    }
                }
            }
        }
        reportDetailDialogView.resionText.text = resion;

        switch (GlobalController.Instance.ClinicInfo.eyetypeid)
        {
            case 0:
                reportDetailDialogView.eyetypeidText.text = "右眼弱视";
                break;
            case 1:
                reportDetailDialogView.eyetypeidText.text = "左眼弱视";
                break;
            case 2:
                reportDetailDialogView.eyetypeidText.text = "双眼弱视";
                break;
            case 3:
                reportDetailDialogView.eyetypeidText.text = "未选择";
                break;
        }

        // The simult code here comes from the current check rather than from ClinicInfo, and it
        // also controls the zero cases of divide and fucou below.
        switch (checkData.simult)
        {
            case 0:
                reportDetailDialogView.simultText.text = "左眼被抑制";
                break;
            case 1:
                reportDetailDialogView.simultText.text = "右眼被抑制";
                break;
            case 2:
                reportDetailDialogView.simultText.text = "有同时视";
                break;
            case 3:
                reportDetailDialogView.simultText.text = "内斜";
                break;
            case 4:
                reportDetailDialogView.simultText.text = "外斜";
                break;
            case 5:
                reportDetailDialogView.simultText.text = "右上斜";
                break;
            case 6:
                reportDetailDialogView.simultText.text = "左上斜";
                break;
        }

        // IsNullOrEmpty also treats null as blank. A non-empty string is parsed before the "999"
        // check, so "999" is first formatted as "BI 999△" and then replaced with fixed text, and
        // any unparseable string throws.
        if (string.IsNullOrEmpty(checkData.horizontal))
        {
            reportDetailDialogView.horizontalText.text = "";
        }
        else
        {
            string horizontalStr = float.Parse(checkData.horizontal) == 0 ? "" :
           (float.Parse(checkData.horizontal) > 0 ? "BI " + Mathf.Abs((float.Parse(checkData.horizontal))).ToString() : "BO " + Mathf.Abs((float.Parse(checkData.horizontal))).ToString());
            reportDetailDialogView.horizontalText.text = horizontalStr == "" ? "0" : horizontalStr + "△";
            if (checkData.horizontal == "999")
            {
                reportDetailDialogView.horizontalText.text = "显斜";
            }
        }
        if (string.IsNullOrEmpty(checkData.vertical))
        {
            reportDetailDialogView.verticalText.text = "";
        }
        else
        {
            // Same sign rule as the stored path. Here too, "999" is formatted first and then
            // overwritten by the check below.
            string verticalStr = float.Parse(checkData.vertical) == 0 ? "" :
           (float.Parse(checkData.vertical) > 0 ? "L/R " + Mathf.Abs((float.Parse(checkData.vertical))).ToString() : "R/L " + Mathf.Abs((float.Parse(checkData.vertical))).ToString());
            reportDetailDialogView.verticalText.text = verticalStr == "" ? "0" : verticalStr + "△";
            if (checkData.vertical == "999")
            {
                reportDetailDialogView.verticalText.text = "显斜";
            }
        }

        // Same blank rule as the stored path, but applied to the current check's divide and simult
        // values.
        if ((checkData.divide == 0 && checkData.simult != 2) || (checkData.divide == 999))
        {
            reportDetailDialogView.divideText.text = "";
        }
        else
        {
            reportDetailDialogView.divideText.text = checkData.divide + "△";
        }

        if ((checkData.fucou == 0 && checkData.simult != 2) || checkData.fucou == 999)
        {
            reportDetailDialogView.fucouText.text = "";
        }
        else
        {
            reportDetailDialogView.fucouText.text = checkData.fucou + "△";
        }

        // 0, 999 and 1200 show the no-stereopsis text; any other value gets the seconds mark.
        if (checkData.stere == 0 || checkData.stere == 999 || checkData.stere == 1200)
        {
            reportDetailDialogView.stereText.text = "无立体视";
        }
        else
        {
            reportDetailDialogView.stereText.text = checkData.stere + "″";
        }

        reportDetailDialogView.suggestText.text = "";

        SetReportDetailDialogViewScreenshot();
    }

    /// <summary>
    /// Copies each label's text into the matching label of the screenshot view one by one. Changes
    /// made to the dialog after this call are not mirrored until the next update runs it again.
    /// </summary>
    private void SetReportDetailDialogViewScreenshot()
    {
        reportDetailDialogViewScreenshot.examDate.text = reportDetailDialogView.examDate.text;
        reportDetailDialogViewScreenshot.userNameText.text = reportDetailDialogView.userNameText.text;
        reportDetailDialogViewScreenshot.sexText.text = reportDetailDialogView.sexText.text;
        reportDetailDialogViewScreenshot.birthdayText.text = reportDetailDialogView.birthdayText.text;
        reportDetailDialogViewScreenshot.phoneText.text = reportDetailDialogView.phoneText.text;
        reportDetailDialogViewScreenshot.addressText.text = reportDetailDialogView.addressText.text;

        reportDetailDialogViewScreenshot.ucva_righteyeText.text = reportDetailDialogView.ucva_righteyeText.text;
        reportDetailDialogViewScreenshot.ucva_lefteyeText.text = reportDetailDialogView.ucva_lefteyeText.text;

        reportDetailDialogViewScreenshot.redress_sight_righteyeText.text = reportDetailDialogView.redress_sight_righteyeText.text;
        reportDetailDialogViewScreenshot.redress_sight_lefteyeText.text = reportDetailDialogView.redress_sight_lefteyeText.text;

        reportDetailDialogViewScreenshot.rquguangText.text = reportDetailDialogView.rquguangText.text;
        reportDetailDialogViewScreenshot.rDcText.text = reportDetailDialogView.rDcText.text;
        reportDetailDialogViewScreenshot.rDsText.text = reportDetailDialogView.rDsText.text;

        reportDetailDialogViewScreenshot.lquguangText.text = reportDetailDialogView.lquguangText.text;
        reportDetailDialogViewScreenshot.lDcText.text = reportDetailDialogView.lDcText.text;
        reportDetailDialogViewScreenshot.lDsText.text = reportDetailDialogView.lDsText.text;

        reportDetailDialogViewScreenshot.rNormlText.text = reportDetailDialogView.rNormlText.text;
        reportDetailDialogViewScreenshot.lNormlText.text = reportDetailDialogView.lNormlText.text;
        reportDetailDialogViewScreenshot.resionText.text = reportDetailDialogView.resionText.text;

        reportDetailDialogViewScreenshot.eyetypeidText.text = reportDetailDialogView.eyetypeidText.text;

        reportDetailDialogViewScreenshot.nystagmusText.text = reportDetailDialogView.nystagmusText.text;
        reportDetailDialogViewScreenshot.simultText.text = reportDetailDialogView.simultText.text;
        reportDetailDialogViewScreenshot.horizontalText.text = reportDetailDialogView.horizontalText.text;
        reportDetailDialogViewScreenshot.verticalText.text = reportDetailDialogView.verticalText.text;
        reportDetailDialogViewScreenshot.divideText.text = reportDetailDialogView.divideText.text;
        reportDetailDialogViewScreenshot.fucouText.text = reportDetailDialogView.fucouText.text;
        reportDetailDialogViewScreenshot.stereText.text = reportDetailDialogView.stereText.text;
        reportDetailDialogViewScreenshot.suggestText.text = reportDetailDialogView.suggestText.text;

    }

    /// <summary>
    /// Calls GlobalController.OnClickButton before hiding the view; the dialog's text is left in
    /// place for the next time it is shown.
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        reportDetailDialogView.Hide();
    }

    /// <summary>
    /// GameObject.Find returns null if the object at this path is missing or inactive, and the
    /// chained GetComponentInChildren then throws. The lookup runs only while the field is null, so
    /// later calls reuse the first result.
    /// </summary>
    private void InitButtonClick()
    {
        if (reportDetailDialogViewScreenshot == null)
        {
            reportDetailDialogViewScreenshot = GameObject.Find("CanvasScreenshot/ReportDetailDialogScreenshot").GetComponentInChildren<ReportDetailDialogViewScreenshot>();
        }
        // AddListener appends rather than replaces, so each InitWithView call adds another handler
        // to each button.
        reportDetailDialogView.closeButton.onClick.AddListener(OnClose);
        // Save passes false and print passes true to the same capture call, which acts on the
        // screenshot view as last filled by SetReportDetailDialogViewScreenshot.
        reportDetailDialogView.saveButton.onClick.AddListener(() => { reportDetailDialogViewScreenshot.CaptureReport(false); });
        reportDetailDialogView.printButton.onClick.AddListener(() => { reportDetailDialogViewScreenshot.CaptureReport(true); });
    }

}
