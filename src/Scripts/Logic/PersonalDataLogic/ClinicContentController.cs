/*
 * Drives the clinic-information panel: one shared controller binds to a ClinicContentView, wires
 * its buttons, and asks ClinicContentModel for data each time the panel is enabled. The model's
 * reply comes back through UpdateViewFromModel, which turns the numeric and string fields of a
 * ClinicInfo into texts and toggle states. Editing is gated twice by the same rule, a zero
 * hospitalcase_count or is_inhospital equal to 1: once when the edit button's look is set at init,
 * and again when it is clicked. InitWithView must run before OnEnable, because OnEnable uses the
 * model that InitWithView assigns.
 */
using Amblyopia;
using System.Globalization;
using Scripts.Entity;
using Scripts.Home.UserProfile;
using Scripts.HomeModule.UserProfile;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClinicContentController
{
    //单例
    private static readonly ClinicContentController singleInstance = new ClinicContentController();

    /// <summary>
    /// Holds the last ClinicInfo passed to UpdateViewFromModel; it stays unset until the first
    /// reply arrives with a bound view.
    /// </summary>
    public ClinicInfo ClinicInfo;

    ClinicContentView clinicContentView;

    private ClinicContentModel clinicContentModel;

    //获取单例
    public static ClinicContentController Instance
    {
        get { return singleInstance; }
    }
    //不允许外部创建
    private ClinicContentController()
    {

    }

    /// <summary>
    /// A view that is not a ClinicContentView leaves clinicContentView null, and InitButtonClick
    /// then fails on it. Each call adds another set of listeners and another EventTrigger, so call
    /// it once per view.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        clinicContentView = view as ClinicContentView;
        InitButtonClick();

        clinicContentModel = ClinicContentModel.Instance;
        clinicContentModel.Init();
    }

    public void OnEditClinicInfo()
    {
        // The same condition as SetHintText's enabled branch is checked again here, so a click is
        // still refused while the count is above zero. For example, a count of 12 with
        // is_inhospital 0 shows a warning that includes the number 12.
        GlobalController.Instance.OnClickButton();
        //30天
        if (GlobalController.Instance.UserState.hospitalcase_count == 0 
            || GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            //显示对话框
            Tool.LoadDialog("PersonalData/ClinicInfoEditDialog", GameObject.Find("Canvas/DialogNode"));
        }

        else
        {
            Alert.Instance.ShowWarn("还要再过" + GlobalController.Instance.UserState.hospitalcase_count.ToString() + "天才能再次修改诊疗信息！");
        }
    }

    public void OnOpenCheckData()
    {
        GlobalController.Instance.OnClickButton();
        // Scrolling stays off until the pull-down is pressed; after that the button hides itself,
        // so this runs at most once per shown button.
        clinicContentView.clinicScrollRect.enabled = true;
        clinicContentView.pulldownButton.gameObject.SetActive(false);
    }

    public void OnPointDownPulldown(BaseEventData data)
    {
        GlobalController.Instance.OnClickButton();
        // Shrinks the button to 80% while it is held; OnPointUpPulldown restores scale 1, giving
        // press feedback.
        clinicContentView.pulldownButton.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    public void OnPointUpPulldown(BaseEventData data)
    {
        clinicContentView.pulldownButton.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    public void OnEnable()
    {
        // The loading indicator is shown before the request; hiding it is left to the code that
        // handles the reply.
        GlobalController.Instance.ShowLoading();
        clinicContentModel.ReqClinicData();
    }

    public void UpdateViewFromModel(ClinicInfo clinicInfo)
    {
        // Replies that arrive before a view is bound are dropped, and ClinicInfo is not updated in
        // that case.
        if (clinicContentView != null)
        {
            this.ClinicInfo = clinicInfo;
            clinicContentView.hospitalNameText.text = GlobalController.Instance.UserProfile.szHospital;
            clinicContentView.doctorText.text = HomeController.Instance.GetDoctorNameByDoctorId(clinicInfo.doctorid);
            clinicContentView.redress_sight_lefteyeText.text = clinicContentView.FormatCVA(clinicInfo.redress_sight_lefteye);
            clinicContentView.redress_sight_righteyeText.text = clinicContentView.FormatCVA(clinicInfo.redress_sight_righteye);
            clinicContentView.ucva_righteyeText.text = clinicContentView.FormatCVA(clinicInfo.ucva_righteye);
            clinicContentView.ucva__lefteyeText.text = clinicContentView.FormatCVA(clinicInfo.ucva_lefteye);

            clinicContentView.lquguangText.text = clinicContentView.FormatRefractive(clinicInfo.lquguang);
            clinicContentView.lDcText.text = clinicContentView.FormatRefractiveStatus(clinicInfo.lDc);
            clinicContentView.lDsText.text = clinicContentView.FormatRefractiveStatus(clinicInfo.lDs);

            clinicContentView.rquguangText.text = clinicContentView.FormatRefractive(clinicInfo.rquguang);
            clinicContentView.rDcText.text = clinicContentView.FormatRefractiveStatus(clinicInfo.rDc);
            clinicContentView.rDsText.text = clinicContentView.FormatRefractiveStatus(clinicInfo.rDs);


            // Values 0 to 2 turn on one toggle and leave the others as they are; 3 clears all
            // three; any other value changes nothing.
            switch (clinicInfo.lNorml)
            {
                case 0:
                    clinicContentView.lNormNormalToggle.isOn = true;
                    break;
                case 1:
                    clinicContentView.lNormStrabismusInnerToggle.isOn = true;
                    break;
                case 2:
                    clinicContentView.lNormStrabismusOuterToggle.isOn = true;
                    break;
                case 3:
                    clinicContentView.lNormNormalToggle.isOn = false;
                    clinicContentView.lNormStrabismusInnerToggle.isOn = false;
                    clinicContentView.lNormStrabismusOuterToggle.isOn = false;
                    break;
            }
            switch (clinicInfo.rNorml)
            {
                case 0:
                    clinicContentView.rNormNormalToggle.isOn = true;
                    break;
                case 1:
                    clinicContentView.rNormStrabismusInnerToggle.isOn = true;
                    break;
                case 2:
                    clinicContentView.rNormStrabismusOuterToggle.isOn = true;
                    break;
                case 3:
                    clinicContentView.rNormNormalToggle.isOn = false;
                    clinicContentView.rNormStrabismusInnerToggle.isOn = false;
                    clinicContentView.rNormStrabismusOuterToggle.isOn = false;
                    break;
            }

            switch (clinicInfo.nystagmus)
            {
                case 0:
                    clinicContentView.nystagmusNo_Toggle.isOn = true;
                    break;
                case 1:
                    clinicContentView.nystagmusYes_Toggle.isOn = true;
                    break;
                default:
                    clinicContentView.nystagmusYes_Toggle.isOn = false;
                    clinicContentView.nystagmusNo_Toggle.isOn = false;
                    break;
            }

            // The reasons field is a comma-separated list of AmblyopiaReason numbers. All four
            // toggles are cleared first, so only the listed reasons end up on. For "1,,3" the
            // empty middle entry is skipped, and an entry that is repeated just sets the same
            // toggle again.
            string[] reasonValues = clinicInfo.resion.Split(',');
            clinicContentView.reasonAmetropiaToggle.isOn = false;
            clinicContentView.reasonStrabismusAmblyopiaToggle.isOn = false;
            clinicContentView.reasonAnisometropiaToggle.isOn = false;
            clinicContentView.reasonFormDeprivationAmblyopiaToggle.isOn = false;

            for (int k = 0; k < reasonValues.Length; k++)
            {
                if (reasonValues[k] != null && reasonValues[k] != "")
                {
                    // A non-numeric entry makes int.Parse throw, which stops the rest of this
                    // update.
                    int reason = int.Parse(reasonValues[k]);
                    if (!double.IsNaN(reason))
                    {
                        if (reason == (int)AmblyopiaReason.Ametropia)
                        {
                            clinicContentView.reasonAmetropiaToggle.isOn = true;
                        }

                        if (reason == (int)AmblyopiaReason.Strabismus)
                        {
                            clinicContentView.reasonStrabismusAmblyopiaToggle.isOn = true;
                        }

                        if (reason == (int)AmblyopiaReason.FormDeprivation)
                        {
                            clinicContentView.reasonFormDeprivationAmblyopiaToggle.isOn = true;
                        }

                        if (reason == (int)AmblyopiaReason.Anisometropia)
                        {
                            clinicContentView.reasonAnisometropiaToggle.isOn = true;
                        }
                    }
                }
            }

            // Like the eye-position switches above: 3 clears all three toggles, and values outside
            // 0 to 3 leave them untouched.
            switch (clinicInfo.eyetypeid)
            {
                case 0:
                    clinicContentView.ametropiaOfRightEyeToggle.isOn = true;
                    break;
                case 1:
                    clinicContentView.ametropiaOfLeftEyeToggle.isOn = true;
                    break;
                case 2:
                    clinicContentView.ametropiaOfBinoculusToggle.isOn = true;
                    break;
                case 3:
                    clinicContentView.ametropiaOfRightEyeToggle.isOn = false;
                    clinicContentView.ametropiaOfLeftEyeToggle.isOn = false;
                    clinicContentView.ametropiaOfBinoculusToggle.isOn = false;
                    break;
            }

            // All four toggles are reset before the switch, so a simult value outside 0 to 7
            // leaves every one off, and 3 to 7 all map to OtherToggle.
            clinicContentView.LeftCoverToggle.isOn = false;
            clinicContentView.RightCoverToggle.isOn = false;
            clinicContentView.NormalToggle.isOn = false;
            clinicContentView.OtherToggle.isOn = false;
            switch (clinicInfo.simult)
            {
                case 0:
                    clinicContentView.LeftCoverToggle.isOn = true;
                    break;
                case 1:
                    clinicContentView.RightCoverToggle.isOn = true;
                    break;
                case 2:
                    clinicContentView.NormalToggle.isOn = true;
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    clinicContentView.OtherToggle.isOn = true;
                    break;
            }

            if (!string.IsNullOrEmpty(clinicInfo.horizontal))
            {
                // The sign of the value picks the prefix and its absolute value is shown: "-3.5"
                // gives "BO 3.5", "2" gives "BI 2", and zero gives an empty string that the next
                // line turns into "0". Parsing uses the invariant culture, so the decimal point is
                // always a dot.
                string HorizontalStr = float.Parse(clinicInfo.horizontal, CultureInfo.InvariantCulture) == 0 ? "" : (float.Parse(clinicInfo.horizontal, CultureInfo.InvariantCulture) > 0 ? "BI " + Mathf.Abs(float.Parse(clinicInfo.horizontal, CultureInfo.InvariantCulture)).ToString() : "BO " + Mathf.Abs(float.Parse(clinicInfo.horizontal, CultureInfo.InvariantCulture)).ToString());
                clinicContentView.HorizontalText.text = HorizontalStr == "" ? "0" : (HorizontalStr + "△");
                // 999 first goes through the branch above as "BI 999△" and is then overwritten
                // with the fixed label.
                if (clinicInfo.horizontal == "999" || float.Parse(clinicInfo.horizontal, CultureInfo.InvariantCulture) == 999)
                {
                    clinicContentView.HorizontalText.text = "显斜";
                }
            }
            else
            {
                clinicContentView.HorizontalText.text = "";
            }

            if (!string.IsNullOrEmpty(clinicInfo.vertical))
            {
                // Same scheme as the horizontal value, with "L/R" for positive and "R/L" for
                // negative, so "-1" gives "R/L 1△".
                string VerticalStr = float.Parse(clinicInfo.vertical, CultureInfo.InvariantCulture) == 0 ? "" : (float.Parse(clinicInfo.vertical, CultureInfo.InvariantCulture) > 0 ? "L/R " + Mathf.Abs(float.Parse(clinicInfo.vertical, CultureInfo.InvariantCulture)).ToString() : "R/L " + Mathf.Abs(float.Parse(clinicInfo.vertical, CultureInfo.InvariantCulture)).ToString());
                clinicContentView.VerticalText.text = VerticalStr == "" ? "0": (VerticalStr + "△");
            
                if (clinicInfo.vertical == "999" || float.Parse(clinicInfo.vertical, CultureInfo.InvariantCulture) == 999)
                {
                    clinicContentView.VerticalText.text = "显斜";
                }
            }
            else
            {
                clinicContentView.VerticalText.text = "";
            }

            // A zero is shown as "0△" only when simult is 2, and is blank otherwise; 999 is always
            // blank. For example, divide 0 with simult 1 gives an empty text.
            if ((clinicInfo.divide == 0 && clinicInfo.simult != 2) || clinicInfo.divide == 999)
            {
                clinicContentView.BlendDivideText.text = "";
            }
            else
            {
                clinicContentView.BlendDivideText.text = clinicInfo.divide.ToString() + "△";
            }

            // Follows the same rule as divide: zero is shown only when simult is 2, and 999 is
            // always blank.
            if ((clinicInfo.fucou == 0 && clinicInfo.simult != 2) || clinicInfo.fucou == 999)
            {
                clinicContentView.BlendFucouText.text = "";
            }
            else
            {
                clinicContentView.BlendFucouText.text = clinicInfo.fucou.ToString() + "△";
            }

            // Here 0, 999 and 1200 all give the same fixed label; any other value is printed with
            // the ″ sign, so 100 gives "100″".
            if (clinicInfo.stere == 0 || clinicInfo.stere == 999 || clinicInfo.stere == 1200)
            {
                clinicContentView.StereText.text = "无立体视";
            }
            else
            {
                clinicContentView.StereText.text = clinicInfo.stere.ToString() + "″";
            }
        }
    }

    /// <summary>
    /// 设置买量卡用户不能修改诊疗信息
    /// </summary>
    private void SetHintText()
    {
        //终身卡
        if (int.TryParse(GlobalController.Instance.UserProfile.usertype, out int num) && num == 5)
        {
            // A usertype that parses to 5 always locks editing, whatever the count. A usertype
            // that does not parse falls through to the count check.
            clinicContentView.HintText.gameObject.SetActive(true);
            clinicContentView.HintText.text = "（注：终身卡用户不能修改诊疗信息，如需修改请去医院复查。）";
            clinicContentView.editButton.interactable = false;
            clinicContentView.editButton.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
        }
        else if (GlobalController.Instance.UserState.hospitalcase_count == 0 
            || GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            // Unlocks editing under the same test OnEditClinicInfo uses, and hides the hint.
            clinicContentView.HintText.gameObject.SetActive(false);
            clinicContentView.editButton.interactable = true;
            clinicContentView.editButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            // Any other case disables the button and greys it to 80% brightness; the warning in
            // OnEditClinicInfo covers clicks that still reach it.
            clinicContentView.HintText.gameObject.SetActive(true);
            clinicContentView.HintText.text = "（间隔30天复查）";
            clinicContentView.editButton.interactable = false;
            clinicContentView.editButton.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
        }
    }

    private void InitButtonClick()
    {
        clinicContentView.pulldownButton.onClick.AddListener(OnOpenCheckData);

        clinicContentView.editButton.onClick.AddListener(OnEditClinicInfo);

        // Button.onClick only fires on release, so press and release are caught through an
        // EventTrigger added to the button's object to drive the scale feedback.
        EventTrigger trigger = clinicContentView.pulldownButton.gameObject.AddComponent<EventTrigger>();
        UnityEngine.Events.UnityAction<BaseEventData> downAction = new UnityEngine.Events.UnityAction<BaseEventData>(OnPointDownPulldown);
        EventTrigger.Entry downEntry = new EventTrigger.Entry();
        downEntry.eventID = EventTriggerType.PointerDown;
        downEntry.callback.AddListener(downAction);
        trigger.triggers.Add(downEntry);

        UnityEngine.Events.UnityAction<BaseEventData> upAction = new UnityEngine.Events.UnityAction<BaseEventData>(OnPointUpPulldown);
        EventTrigger.Entry upEntry = new EventTrigger.Entry();
        upEntry.eventID = EventTriggerType.PointerUp;
        upEntry.callback.AddListener(upAction);
        trigger.triggers.Add(upEntry);

        // The hint and button state are set only here, during init. They reflect the user state at
        // that moment and are not recomputed when new clinic data arrives.
        SetHintText();
    }
}
