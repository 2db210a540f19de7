/*
 * Binds the clinic-information dialog prefab to its controller. On Awake it scales the dialog's
 * ScaleLayer to the current canvas and finds each input widget by a fixed hierarchy path, storing
 * it in a public field. It then passes itself to the InitClinicInfoEditDialogController singleton.
 * Each later activation forwards OnEnable to that same controller. The order matters: the fields
 * must be filled before InitWithView runs, because the view is handed over only once.
 */
using Amblyopia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using libx;

public class InitClinicInfoEditDialogView : DialogBaseView
{
    /// <summary>
    /// These widget fields are hidden in the Inspector because nothing wires them in the editor;
    /// InitUI fills them from hard-coded child paths at runtime.
    /// </summary>
    [HideInInspector] public Button closeButton;

    [HideInInspector] public ScrollRect clinicScrollRect;

    [HideInInspector] public Text hospitalNameText;

    [HideInInspector] public Dropdown doctorDropdown;

    /// <summary>
    /// The corrected-acuity pair sits directly under Content, while the uncorrected pair below sits
    /// under UCVA_Eye. All four are Dropdown components, despite the Text suffix in their names.
    /// </summary>
    [HideInInspector] public Dropdown redress_sight_righteyeText; // 屈光矫正视力右眼
    [HideInInspector] public Dropdown redress_sight_lefteyeText; // 屈光矫正视力左眼

    [HideInInspector] public Dropdown ucva_righteyeText; // 不屈光矫正视力右眼
    [HideInInspector] public Dropdown ucva__lefteyeText; // 不屈光矫正视力左眼

    /// <summary>
    /// The left-eye refraction entries are RefractiveStatus/LeftEye plus its DC and DS fields. The
    /// r-prefixed trio below mirrors them for the right eye.
    /// </summary>
    [HideInInspector] public InputField lquguangText;

    [HideInInspector] public InputField lDcText;

    [HideInInspector] public InputField lDsText;

    [HideInInspector] public InputField rquguangText;

    [HideInInspector] public InputField rDcText;

    [HideInInspector] public InputField rDsText;

    /// <summary>
    /// Each eye gets three toggles, found under PositionOfEye/LeftEye or PositionOfEye/RightEye:
    /// Normal, StrabismusInner and StrabismusOuter.
    /// </summary>
    [HideInInspector] public Toggle lNormNormalToggle;
    [HideInInspector] public Toggle lNormStrabismusInnerToggle;
    [HideInInspector] public Toggle lNormStrabismusOuterToggle;

    [HideInInspector] public Toggle rNormNormalToggle;
    [HideInInspector] public Toggle rNormStrabismusInnerToggle;
    [HideInInspector] public Toggle rNormStrabismusOuterToggle;

    /// <summary>
    /// The four cause toggles are found under AmblyopiaReason. The three ametropia toggles after
    /// them are found under AmblyopiaEyesDifferent.
    /// </summary>
    [HideInInspector] public Toggle reasonAmetropiaToggle;
    [HideInInspector] public Toggle reasonStrabismusAmblyopiaToggle;
    [HideInInspector] public Toggle reasonAnisometropiaToggle;
    [HideInInspector] public Toggle reasonFormDeprivationAmblyopiaToggle;
    [HideInInspector] public Toggle ametropiaOfRightEyeToggle;
    [HideInInspector] public Toggle ametropiaOfLeftEyeToggle;
    [HideInInspector] public Toggle ametropiaOfBinoculusToggle;

    [HideInInspector] public Toggle nystagmusYes_Toggle;
    [HideInInspector] public Toggle nystagmusNo_Toggle;

    [HideInInspector] public Text tongshishiText;
    [HideInInspector] public Text rongheText;
    [HideInInspector] public Text lcijiText;
    [HideInInspector] public Text rcijiText;

    [HideInInspector] public Button saveButton;

    /// <summary>
    /// Taken from the controller's singleton instance in Awake; it stays null until Awake has run.
    /// </summary>
    private InitClinicInfoEditDialogController initClinicInfoEditDialogController;

    private void Awake()
    {
        // InitUI must come first so that every widget field is already set when this view is
        // handed to the controller.
        InitUI();
        initClinicInfoEditDialogController = InitClinicInfoEditDialogController.Instance;
        initClinicInfoEditDialogController.InitWithView(this);
    }

    public void InitUI()
    {
        Resize();

        // Each path is relative to this object and must match the prefab hierarchy exactly. If a
        // path is missing, Find returns null and the GetComponent call throws, which stops InitUI
        // partway through.
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        saveButton = transform.Find("Dialog/ScaleLayer/DialogContent/SaveButton").GetComponent<Button>();

        hospitalNameText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/HospitalNameText").GetComponent<Text>();
        doctorDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/DoctorDropdown").GetComponent<Dropdown>();
        redress_sight_righteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/CVA_RightEye").GetComponent<Dropdown>();
        redress_sight_lefteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/CVA_LeftEye").GetComponent<Dropdown>();
        ucva_righteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/UCVA_Eye/UCVA_RightEye").GetComponent<Dropdown>();
        ucva__lefteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/UCVA_Eye/UCVA_LeftEye").GetComponent<Dropdown>();

        lquguangText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/LeftEye").GetComponent<InputField>();
        lDcText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/Left_DC").GetComponent<InputField>();
        lDsText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/Left_DS").GetComponent<InputField>();
        rquguangText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/RightEye").GetComponent<InputField>();
        rDcText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/Right_DC").GetComponent<InputField>();
        rDsText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/RefractiveStatus/Right_DS").GetComponent<InputField>();


        lNormNormalToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/LeftEye/Normal").GetComponent<Toggle>();
        lNormStrabismusInnerToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/LeftEye/StrabismusInner").GetComponent<Toggle>();
        lNormStrabismusOuterToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/LeftEye/StrabismusOuter").GetComponent<Toggle>();

        rNormNormalToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/RightEye/Normal").GetComponent<Toggle>();
        rNormStrabismusInnerToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/RightEye/StrabismusInner").GetComponent<Toggle>();
        rNormStrabismusOuterToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PositionOfEye/RightEye/StrabismusOuter").GetComponent<Toggle>();

        reasonAmetropiaToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaReason/Ametropia").GetComponent<Toggle>();
        reasonStrabismusAmblyopiaToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaReason/StrabismusAmblyopia").GetComponent<Toggle>();
        reasonAnisometropiaToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaReason/Anisometropia").GetComponent<Toggle>();
        reasonFormDeprivationAmblyopiaToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaReason/FormDeprivationAmblyopia").GetComponent<Toggle>();

        ametropiaOfRightEyeToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfRightEye").GetComponent<Toggle>();
        ametropiaOfLeftEyeToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfLeftEye").GetComponent<Toggle>();
        ametropiaOfBinoculusToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/AmblyopiaEyesDifferent/AmetropiaOfBinoculus").GetComponent<Toggle>();

        nystagmusYes_Toggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Nystagmus/nystagmus_Yes").GetComponent<Toggle>();
        nystagmusNo_Toggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Nystagmus/nystagmus_No").GetComponent<Toggle>();
    }

    private void Resize()
    {
        // Fits a 1920x1080 design layout into the canvas, which must be an active object named
        // Canvas. Taking the smaller axis ratio keeps the aspect ratio and keeps the whole dialog
        // inside the canvas. Example: 2560x1080 gives x 1.333 and y 1.0, so the scale is 1.0;
        // 1280x720 gives 0.667 on both axes.
        Vector2 sizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float xScale = sizeDelta.x / 1920;
        float yScale = sizeDelta.y / 1080;

        float scale = Mathf.Min(xScale, yScale);

        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale =
                    new Vector3(scale, scale, scale);
    }

    private void OnEnable()
    {
        // The null-conditional call skips forwarding while the controller reference is still
        // unset, that is, before Awake has assigned it.
        initClinicInfoEditDialogController?.OnEnable();
    }
}
