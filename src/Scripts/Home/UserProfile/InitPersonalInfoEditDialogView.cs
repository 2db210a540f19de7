/*
 * Binds the personal-info edit dialog's widgets by fixed hierarchy paths, scales its content to
 * the screen and hands itself to the shared InitPersonalInfoEditDialogController. Awake fills the
 * public fields first and only then calls InitWithView, so the controller sees every widget
 * already set. Each later activation is forwarded to the controller's OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitPersonalInfoEditDialogView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Button avatar;
    [HideInInspector]
    public Transform allAvatar;
    [HideInInspector]
    public InputField userNameInput;
    [HideInInspector]
    public Toggle maleToggle;
    [HideInInspector]
    public Toggle femaleToggle;
    [HideInInspector]
    public Text birthdayYearText;  // 生日选择 - 年
    [HideInInspector]
    public Text birthdayMonthText; // 生日选择 - 月
    [HideInInspector]
    public Text birthdayDayText;   // 生日选择 - 日
    [HideInInspector]
    public InputField telephoneInput;
    [HideInInspector]
    public Dropdown provinceDropdown;
    [HideInInspector]
    public Dropdown cityDropdown;
    [HideInInspector]
    public Text mBirthdayText;
    [HideInInspector]
    public Dropdown yearDropdown;
    [HideInInspector]
    public Dropdown monthDropdown;
    [HideInInspector]
    public Dropdown dayDropdown;
    [HideInInspector]
    public Transform datePicker;       // 日历
    [HideInInspector]
    public InputField MyAddressText;
    [HideInInspector]
    public Button saveButton;

    /// <summary>
    /// Shared singleton instance; it stays null until Awake has run.
    /// </summary>
    private InitPersonalInfoEditDialogController initPersonalInfoEditDialogController;

    void Awake()
    {
        InitUI();
        initPersonalInfoEditDialogController = InitPersonalInfoEditDialogController.Instance;
        initPersonalInfoEditDialogController.InitWithView(this);
    }

    /// <summary>
    /// Each lookup walks a path under this transform. If the prefab hierarchy is renamed, Find
    /// returns null and the GetComponent call throws, so these strings must match the prefab.
    /// Resize runs first and sets only the ScaleLayer scale, not the children found below.
    /// </summary>
    public void InitUI()
    {
        Resize();

        this.closeButton = this.transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        this.avatar = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Avatar/Bg/Mask/AvatarContent").GetComponent<Button>();
        this.allAvatar = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Avatar/Bg/AllOfAvatar/Viewport/Content");
        this.userNameInput = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/NameInput").GetComponent<InputField>();
        this.maleToggle = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Sex/Male").GetComponent<Toggle>();
        this.femaleToggle = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Sex/Female").GetComponent<Toggle>();
        this.telephoneInput = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PhoneInput").GetComponent<InputField>();
        this.provinceDropdown = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/Province").GetComponent<Dropdown>();
        this.MyAddressText = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/MyAddress").GetComponent<InputField>();
        this.cityDropdown = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/City").GetComponent<Dropdown>();
        this.yearDropdown = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Year").GetComponent<Dropdown>();
        this.monthDropdown = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Month").GetComponent<Dropdown>();
        this.mBirthdayText= this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/BirthdayText").GetComponent<Text>();
        this.dayDropdown = this.transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Day").GetComponent<Dropdown>();
        this.datePicker = this.transform.Find("Dialog/ScaleLayer/DialogContent/DatePicker");
        this.saveButton = this.transform.Find("Dialog/ScaleLayer/DialogContent/SaveButton").GetComponent<Button>();
    }

    void Resize()
    {
        // Uses the Canvas RectTransform size as the screen size in canvas units; a GameObject
        // named exactly Canvas must exist.
        Vector2 size = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        Vector2 scale = new Vector2(size.x / 1920, size.y / 1080); // 1920 * 1080 是 我们制作的 界面的大小
        // Taking the smaller ratio keeps the 1920×1080 layout whole and undistorted. A 1280×720
        // canvas gives (0.667, 0.667), so 0.667. A 2560×1080 canvas gives (1.333, 1.0), so 1.0,
        // which leaves side margins.
        float minScale = Mathf.Min(scale.x, scale.y);
        this.transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(minScale, minScale, minScale);
    }

    void OnEnable()
    {
        // Unity runs Awake before the first OnEnable, so the controller is normally set by now;
        // the null-conditional skips the call if it is not.
        initPersonalInfoEditDialogController?.OnEnable();
    }
}
