/*
 * Base view for the parameter settings screen. Awake binds every widget by path and then hands the
 * view to the shared ParamSettingController, whose OnEnable runs on each later activation. The
 * view reads whether the user is a hospital user, hides the hospital-only section for non-hospital
 * users and moves the user section into its place. Subclasses override InitUI to bind a different
 * layout.
 */
using Scripts.Entity;
using UnityEngine;
using UnityEngine.UI;

public class ParamSettingView : BaseView
{
    [HideInInspector]
    public Dropdown LVisionLevelDropdown;
    [HideInInspector]
    public Dropdown LSpaceLevelDropdown;
    [HideInInspector]
    public Dropdown LBlinkLevelDropdown;
    [HideInInspector]
    public Dropdown RVisionLevelDropdown;
    [HideInInspector]
    public Dropdown RSpaceLevelDropdown;
    [HideInInspector]
    public Dropdown RBlinkLevelDropdown;
    [HideInInspector]
    public Button saveButton;
    [HideInInspector]
    public Button cancelButton;

    [HideInInspector]
    public Toggle normalGameToggle;//普通游戏模式
    [HideInInspector]
    public Toggle childrenGameToggle;//儿童难度游戏模式
    [HideInInspector]
    public Toggle powerBootToggle;//开机自启

    [HideInInspector]
    public Toggle Onisstimulback;//通视时背景刺激 - 是
    [HideInInspector]
    public Toggle Offisstimulback;//通视时背景刺激 - 否

    [HideInInspector]
    public Toggle OnFlash;//屏幕闪动刺激 - 是
    [HideInInspector]
    public Toggle OffFlash;//屏幕闪动刺激 - 否

    [HideInInspector]
    public Dropdown GoodEyeDegree;//自动降级比例
    [HideInInspector]
    public Dropdown FlashDegree;//闪烁刺激频次

    /// <summary>
    /// Container for the hospital-only controls; SetHospitalParamsActive shows or hides it.
    /// </summary>
    [HideInInspector]
    public GameObject hospitalParams;
    [HideInInspector]
    public GameObject userParams;

    private ParamSettingController paramSettingController;
    /// <summary>
    /// Read in InitUI, separately from the controller's own copy; 0 hides the hospital section.
    /// </summary>
    private int is_hospital;

    void Awake()
    {
        // InitUI must run before InitWithView, because the controller immediately wires listeners
        // onto these fields and reads powerBootToggle.
        InitUI();
        paramSettingController = ParamSettingController.Instance;
        paramSettingController.InitWithView(this);
    }

    /// <summary>
    /// Reads is_hospital first so that SetHospitalParamsActive, called last, sees the current
    /// value. Every path must exist under this transform.
    /// </summary>
    public virtual void InitUI()
    {
        is_hospital = (int)GlobalController.Instance.UserProfile.is_inhospital;
        this.LVisionLevelDropdown = transform.Find("Content/UserParams/LVision").GetComponent<Dropdown>();
        this.LSpaceLevelDropdown = transform.Find("Content/UserParams/LSpace").GetComponent<Dropdown>();
        this.LBlinkLevelDropdown = transform.Find("Content/UserParams/LBlink").GetComponent<Dropdown>();
        this.RVisionLevelDropdown = transform.Find("Content/UserParams/RVision").GetComponent<Dropdown>();
        this.RSpaceLevelDropdown = transform.Find("Content/UserParams/RSpace").GetComponent<Dropdown>();
        this.RBlinkLevelDropdown = transform.Find("Content/UserParams/RBlink").GetComponent<Dropdown>();
        this.saveButton = transform.Find("Content/SaveButton").GetComponent<Button>();
        this.cancelButton = transform.Find("Content/CancelButton").GetComponent<Button>();

        this.normalGameToggle = transform.Find("Content/GameOptions/NormalGame").GetComponent<Toggle>();
        this.childrenGameToggle = transform.Find("Content/GameOptions/ChildrenGame").GetComponent<Toggle>();
        this.powerBootToggle = transform.Find("Content/GameOptions/PowerBoot").GetComponent<Toggle>();

        this.Onisstimulback = transform.Find("Content/HospitalParams/TongshishibgOptions/on").GetComponent<Toggle>();
        this.Offisstimulback = transform.Find("Content/HospitalParams/TongshishibgOptions/off").GetComponent<Toggle>();

        this.OnFlash = transform.Find("Content/HospitalParams/FlashLabel/on").GetComponent<Toggle>();
        this.OffFlash = transform.Find("Content/HospitalParams/FlashLabel/off").GetComponent<Toggle>();

        this.GoodEyeDegree = transform.Find("Content/HospitalParams/GoodEye").GetComponent<Dropdown>();
        this.FlashDegree = transform.Find("Content/HospitalParams/FlashdegreeChoose").GetComponent<Dropdown>();

        this.hospitalParams = transform.Find("Content/HospitalParams").gameObject;
        this.userParams = transform.Find("Content/UserParams").gameObject;
        SetHospitalParamsActive();
    }

    public void SetHospitalParamsActive()
    {
        if (is_hospital == 0)
        {
            hospitalParams.SetActive(false);
            // With the hospital section hidden, the user section moves to the fixed local position
            // (65, -650) and keeps its z.
            userParams.transform.localPosition = new Vector3(65, -650, userParams.transform.localPosition.z);
        }
        else
        {
            // The user section's position is not changed when the hospital section is shown.
            hospitalParams.SetActive(true);
        }
    }

    void OnEnable()
    {
        // Awake runs before the first OnEnable, so the controller is bound by then. Each re-enable
        // repopulates the controls and re-arms saving.
        paramSettingController?.OnEnable();
    }

}
