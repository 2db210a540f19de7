/*
 * Looks up the clinic-information display controls by hierarchy path, then hands this view to the
 * ClinicContentController singleton through InitWithView and forwards each later OnEnable to it.
 * InitUI must run first, because the controller receives the view only after every control field
 * has been assigned. The view also provides string helpers that turn stored refraction and vision
 * values into display text: signed two-decimal diopters, floored whole numbers, and one-decimal
 * whole visions. Parsing in these helpers uses the invariant culture, so a '.' is always the
 * decimal separator.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using static UserProfileView;

public class ClinicContentView : BaseView
{
    /// <summary>
    /// Each control field is hidden in the Inspector and filled by InitUI from a fixed child path,
    /// so any value set in the Inspector is overwritten at Awake.
    /// </summary>
    [HideInInspector]
    public ScrollRect clinicScrollRect;
    [HideInInspector]
    public Button pulldownButton;

    [HideInInspector]
    public Text hospitalNameText;
    [HideInInspector]
    public Text doctorText;

    [HideInInspector]
    public Text redress_sight_righteyeText;
    [HideInInspector]
    public Text redress_sight_lefteyeText;
    [HideInInspector]
    public Text ucva_righteyeText;
    [HideInInspector]
    public Text ucva__lefteyeText;

    [HideInInspector]
    public Text lquguangText;
    [HideInInspector]
    public Text lDcText;
    [HideInInspector]
    public Text lDsText;

    [HideInInspector]
    public Text rquguangText;
    [HideInInspector]
    public Text rDcText;
    [HideInInspector]
    public Text rDsText;

    [HideInInspector]
    public Toggle lNormNormalToggle;
    [HideInInspector]
    public Toggle lNormStrabismusInnerToggle;
    [HideInInspector]
    public Toggle lNormStrabismusOuterToggle;

    [HideInInspector]
    public Toggle rNormNormalToggle;
    [HideInInspector]
    public Toggle rNormStrabismusInnerToggle;
    [HideInInspector]
    public Toggle rNormStrabismusOuterToggle;

    [HideInInspector]
    public Toggle reasonAmetropiaToggle;
    [HideInInspector]
    public Toggle reasonStrabismusAmblyopiaToggle;
    [HideInInspector]
    public Toggle reasonAnisometropiaToggle;
    [HideInInspector]
    public Toggle reasonFormDeprivationAmblyopiaToggle;

    [HideInInspector]
    public Toggle ametropiaOfRightEyeToggle;
    [HideInInspector]
    public Toggle ametropiaOfLeftEyeToggle;
    [HideInInspector]
    public Toggle ametropiaOfBinoculusToggle;

    [HideInInspector]
    public Toggle nystagmusYes_Toggle;
    [HideInInspector]
    public Toggle nystagmusNo_Toggle;

    [HideInInspector]
    public Text tongshishiText;
    [HideInInspector]
    public Text rongheText;
    [HideInInspector]
    public Text lcijiText;
    [HideInInspector]
    public Text rcijiText;

    [HideInInspector]
    public Toggle LeftCoverToggle;
    [HideInInspector]
    public Toggle RightCoverToggle;
    [HideInInspector]
    public Toggle NormalToggle;
    [HideInInspector]
    public Toggle OtherToggle;

    [HideInInspector]
    public Text HorizontalText;
    [HideInInspector]
    public Text VerticalText;
    [HideInInspector]
    public Text BlendDivideText;
    [HideInInspector]
    public Text BlendFucouText;
    [HideInInspector]
    public Text StereText;

    [HideInInspector]
    public Button editButton;
    [HideInInspector]
    public Text HintText;

    /// <summary>
    /// Stays null until Awake runs; OnEnable relies on the null-conditional call to skip forwarding
    /// while it is unset.
    /// </summary>
    private ClinicContentController clinicContentController;

    public UserProfileView userProfileView;

    private void Awake()
    {
        // InitUI comes before InitWithView so the controller gets a view whose control fields are
        // already assigned rather than still null.
        InitUI();
        clinicContentController = ClinicContentController.Instance;
        clinicContentController.InitWithView(this);
    }
    public void InitUI()
    {
        // An absolute scene path is used, so the instantiated profile dialog must already exist;
        // if Find returns null, the GetComponent call throws and Awake stops here.
        userProfileView = GameObject.Find("Canvas/DialogNode/PersonalProfileDialog(Clone)").GetComponent<UserProfileView>();
        clinicScrollRect = GetComponent<ScrollRect>();
        // Scrolling starts disabled, and nothing in this class turns it back on.
        clinicScrollRect.enabled = false;
        // The paths are relative to this object; if a child is renamed or moved, Find returns null
        // and GetComponent throws, so the hierarchy and these strings must change together.
        pulldownButton = transform.Find("PulldownButton").GetComponent<Button>();

        hospitalNameText = transform.Find("Viewport/Content/HospitalNameText").GetComponent<Text>();
        doctorText = transform.Find("Viewport/Content/DoctorDropdown").GetComponent<Text>();

        redress_sight_righteyeText = transform.Find("Viewport/Content/CVA_RightEye").GetComponent<Text>();
        redress_sight_lefteyeText = transform.Find("Viewport/Content/CVA_LeftEye").GetComponent<Text>();
        ucva_righteyeText = transform.Find("Viewport/Content/UCVA_RightEye").GetComponent<Text>();
        ucva__lefteyeText = transform.Find("Viewport/Content/UCVA_LeftEye").GetComponent<Text>();

        lquguangText = transform.Find("Viewport/Content/RefractiveStatus/LeftEye").GetComponent<Text>();
        lDcText = transform.Find("Viewport/Content/RefractiveStatus/Left_DC").GetComponent<Text>();
        lDsText = transform.Find("Viewport/Content/RefractiveStatus/Left_DS").GetComponent<Text>();

        rquguangText = transform.Find("Viewport/Content/RefractiveStatus/RightEye").GetComponent<Text>();
        rDcText = transform.Find("Viewport/Content/RefractiveStatus/Right_DC").GetComponent<Text>();
        rDsText = transform.Find("Viewport/Content/RefractiveStatus/Right_DS").GetComponent<Text>();

        lNormNormalToggle = transform.Find("Viewport/Content/PositionOfEye/LeftEye/Normal").GetComponent<Toggle>();
        lNormStrabismusInnerToggle = transform.Find("Viewport/Content/PositionOfEye/LeftEye/StrabismusInner").GetComponent<Toggle>();
        lNormStrabismusOuterToggle = transform.Find("Viewport/Content/PositionOfEye/LeftEye/StrabismusOuter").GetComponent<Toggle>();

        rNormNormalToggle = transform.Find("Viewport/Content/PositionOfEye/RightEye/Normal").GetComponent<Toggle>();
        rNormStrabismusInnerToggle = transform.Find("Viewport/Content/PositionOfEye/RightEye/StrabismusInner").GetComponent<Toggle>();
        rNormStrabismusOuterToggle = transform.Find("Viewport/Content/PositionOfEye/RightEye/StrabismusOuter").GetComponent<Toggle>();

        reasonAmetropiaToggle = transform.Find("Viewport/Content/AmblyopiaReason/Ametropia").GetComponent<Toggle>();
        reasonStrabismusAmblyopiaToggle = transform.Find("Viewport/Content/AmblyopiaReason/StrabismusAmblyopia").GetComponent<Toggle>();

        reasonAnisometropiaToggle = transform.Find("Viewport/Content/AmblyopiaReason/Anisometropia").GetComponent<Toggle>();
        reasonFormDeprivationAmblyopiaToggle = transform.Find("Viewport/Content/AmblyopiaReason/FormDeprivationAmblyopia").GetComponent<Toggle>();

        ametropiaOfRightEyeToggle = transform.Find("Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfRightEye").GetComponent<Toggle>();
        ametropiaOfLeftEyeToggle = transform.Find("Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfLeftEye").GetComponent<Toggle>();
        ametropiaOfBinoculusToggle = transform.Find("Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfBinoculus").GetComponent<Toggle>();

        nystagmusYes_Toggle = transform.Find("Viewport/Content/Nystagmus/nystagmus_Yes").GetComponent<Toggle>();
        nystagmusNo_Toggle = transform.Find("Viewport/Content/Nystagmus/nystagmus_No").GetComponent<Toggle>();

        editButton = transform.Find("EditButton").GetComponent<Button>();
        HintText = transform.Find("HintText").GetComponent<Text>();

        LeftCoverToggle = transform.Find("Viewport/Content/CheckData/SimultaneousVision/LeftCoverToggle").GetComponent<Toggle>();
        RightCoverToggle = transform.Find("Viewport/Content/CheckData/SimultaneousVision/RightCoverToggle").GetComponent<Toggle>();
        NormalToggle = transform.Find("Viewport/Content/CheckData/SimultaneousVision/NormalToggle").GetComponent<Toggle>();
        OtherToggle = transform.Find("Viewport/Content/CheckData/SimultaneousVision/OtherToggle").GetComponent<Toggle>();

        HorizontalText = transform.Find("Viewport/Content/CheckData/HorizontalText").GetComponent<Text>();
        VerticalText = transform.Find("Viewport/Content/CheckData/VerticalText").GetComponent<Text>();
        BlendDivideText = transform.Find("Viewport/Content/CheckData/BlendDivideText").GetComponent<Text>();
        BlendFucouText = transform.Find("Viewport/Content/CheckData/BlendFucouText").GetComponent<Text>();
        StereText = transform.Find("Viewport/Content/CheckData/StereText").GetComponent<Text>();

    }
    /// <summary>
    /// Normalizes only negative values to two decimals and returns other input unchanged: "-1.256"
    /// becomes "-1.26", while "1.256", "" and null come back exactly as given.
    /// </summary>
    public string GetRefractiveStatus(string str)
    {

        // The empty check must come first, because Substring(0, 1) throws on an empty string; a
        // lone "-" passes this check, but parsing its empty remainder throws a FormatException.
        if (!string.IsNullOrEmpty(str) && str.Substring(0, 1) == "-")
        {
            Debug.Log(str.Substring(1, str.Length - 1));
            // The sign is removed before parsing and added back afterwards, so rounding works on
            // the magnitude, e.g. "-0.125" parses as 0.125, rounds, is formatted with two decimals
            // and gets the '-' back.
            string str1 = Math.Round(float.Parse(str.Substring(1, str.Length - 1), CultureInfo.InvariantCulture), 2).ToString("F2");
            str = "-" + str1;
        }
        return str;
    }
    /// <summary>
    /// Always gives a sign and two decimals: "0.5" becomes "+0.50", "-0.5" becomes "-0.50", and "2"
    /// becomes "+2.00". The input must be non-empty, because Substring(0, 1) throws on an empty
    /// string.
    /// </summary>
    public string FormatRefractiveStatus(string str)
    {
        if (str.Substring(0, 1) != "-")
        {
            // Any text that does not start with '-' is treated as non-negative and gets a '+'
            // prefix; an input that already starts with '+' parses without error and still ends up
            // with a single '+'.
            string str1 = Math.Round(float.Parse(str, CultureInfo.InvariantCulture), 2).ToString("F2");
            str = "+" + str1;
        }
        else
        {
            Debug.Log(str.Substring(1, str.Length - 1));
            string str1 = Math.Round(float.Parse(str.Substring(1, str.Length - 1), CultureInfo.InvariantCulture), 2).ToString("F2");
            str = "-" + str1;
        }
        return str;
    }
    public string FormatRefractive(string str)
    {
        // FloorToInt rounds toward negative infinity, so "2.7" becomes "2" and "-2.3" becomes
        // "-3"; non-numeric text throws a FormatException.
        str = Mathf.FloorToInt(float.Parse(str, CultureInfo.InvariantCulture)).ToString();
        return str;
    }

    /// <summary>
    /// Adds one decimal place only to whole numbers: "1" becomes "1.0" and "2" becomes "2.0", while
    /// "0.12" is returned exactly as given, not rounded.
    /// </summary>
    public string FormatCVA(String str)
    {
        float a = float.Parse(str, CultureInfo.InvariantCulture);
        // A value counts as whole when it equals its own floor; because F1 is applied only in that
        // case, it can never cut off real decimals.
        if (float.Equals(a, Mathf.Floor(a)))
        {
            str = Math.Round(a, 2).ToString("F1");
        }
        return str;
    }
    private void OnEnable()
    {
        // Passes every re-enable on to the controller; the null-conditional skips the call if the
        // controller has not been assigned yet.
        clinicContentController?.OnEnable();
    }
}
