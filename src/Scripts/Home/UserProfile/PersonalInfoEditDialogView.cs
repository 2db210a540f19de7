/*
 * Edit dialog for a user's personal details. On Awake it finds its child widgets by fixed
 * hierarchy paths, scales its content to the canvas, and then hands itself to the shared
 * PersonalInfoEditDialogController singleton. The controller is bound only after InitUI has filled
 * the widget fields, and OnEnable passes each later reactivation on to that controller.
 * SetHospitalAccount switches the name and birthday widgets between editable and read-only.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Amblyopia;

public class PersonalInfoEditDialogView : DialogBaseView
{
    #region UI参数
    /// <summary>
    /// UI
    /// </summary>
    
    [HideInInspector]
    public Button closeButton;
    
    [HideInInspector]
    public Button avatar;
    
    [HideInInspector]
    public Transform allAvatar;
    
    [HideInInspector]
    public InputField userNameInput;
    
    [HideInInspector]
    public Toggle maleToggle, femaleToggle;
    
    [HideInInspector]
    public Text birthdayYearText;

    [HideInInspector]
    public Text birthdayMonthText;

    [HideInInspector]
    public Text birthdayDayText;
    
    [HideInInspector]
    public InputField telephoneInput;
    
    [HideInInspector]
    public Dropdown provinceDropdown;

    [HideInInspector]
    public Dropdown cityDropdown;
    
    [HideInInspector]
    public InputField MyAddressInputField;
    
    [HideInInspector]
    public Dropdown yearDropdown;

    [HideInInspector]
    public Image yearDropdownArrow;

    [HideInInspector]
    public Dropdown monthDropdown;

    [HideInInspector]
    public Image monthDropdownArrow;

    [HideInInspector]
    public Dropdown dayDropdown;

    [HideInInspector]
    public Image dayDropdownArrow;

    [HideInInspector]
    public Text mBirthdayText;

    [HideInInspector]
    public Transform datePicker;
    
    [HideInInspector]
    public Button saveButton;
    /// <summary>
    /// UI参数定义结束
    /// </summary>
    #endregion
    
    
    #region PersonalProfile view

    private PersonalInfoEditDialogController personalInfoEditDialogController;
    /// <summary>
    /// Set in InitUI from the absolute path of the instantiated PersonalProfileDialog clone, so
    /// that dialog must already exist under Canvas/DialogNode when this one wakes.
    /// </summary>
    public UserProfileView userProfileView;
    #endregion

    void Awake()
    {
        InitUI();
        personalInfoEditDialogController = PersonalInfoEditDialogController.Instance;
        personalInfoEditDialogController.InitWithView(this);
    }

    public void InitUI()
    {
        // GameObject.Find returns null if the clone is not in the scene, and GetComponent on that
        // null reference then throws, so the rest of InitUI does not run.
        userProfileView = GameObject.Find("Canvas/DialogNode/PersonalProfileDialog(Clone)").GetComponent<UserProfileView>();
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        
        // The avatar button sits under a Mask inside the scrolling content, while allAvatar is the
        // content node of a separate AllOfAvatar list under the same Bg node.
        avatar = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Avatar/Bg/Mask/AvatarContent").GetComponent<Button>();
        allAvatar = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Avatar/Bg/AllOfAvatar/Viewport/Content");
        userNameInput = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/NameInput").GetComponent<InputField>();
        
        maleToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Sex/Male").GetComponent<Toggle>();
        femaleToggle = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Sex/Female").GetComponent<Toggle>();
        
        telephoneInput = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/PhoneInput").GetComponent<InputField>();
        
        provinceDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/Province").GetComponent<Dropdown>();
        cityDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/City").GetComponent<Dropdown>();
        MyAddressInputField = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Address/MyAddress").GetComponent<InputField>();
        
        yearDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Year").GetComponent<Dropdown>();
        yearDropdownArrow = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Year/Arrow").GetComponent<Image>();
        monthDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Month").GetComponent<Dropdown>();
        monthDropdownArrow = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Month/Arrow").GetComponent<Image>();
        dayDropdown = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Day").GetComponent<Dropdown>();
        dayDropdownArrow = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/Day/Arrow").GetComponent<Image>();
        
        mBirthdayText = transform.Find("Dialog/ScaleLayer/DialogContent/Scroll View/Viewport/Content/Birthday/BirthdayText").GetComponent<Text>();
        // Unlike the other widgets, the date picker is looked up directly under DialogContent,
        // outside the scroll view.
        datePicker = transform.Find("Dialog/ScaleLayer/DialogContent/DatePicker");
        
        saveButton = transform.Find("Dialog/ScaleLayer/DialogContent/SaveButton").GetComponent<Button>();
    }
    // --------------------------------------------------
    //规范UI 的缩放
    // --------------------------------------------------
    private void Resize() {
        var canvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        var scaleX = canvasSize.x / 1920f;
        var scaleY = canvasSize.y / 1080f;
        var scale = Mathf.Min(scaleX, scaleY);
        // Only ScaleLayer is scaled, so anything outside it under Dialog keeps its authored size.
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// Awake runs before the first OnEnable, so the controller is normally set here. The null check
    /// only skips the call if Awake failed before assigning the controller.
    /// </summary>
    private void OnEnable()
    {
        personalInfoEditDialogController?.OnEnable();
    }

    /// <summary>
    /// Passing true makes the name field, the three birthday dropdowns and their arrow images
    /// interactive and hides BirthdayText. Passing false makes the same widgets non-interactive,
    /// hides the arrows and shows BirthdayText.
    /// </summary>
    public void SetHospitalAccount(bool isHospitalAccount)
    {
        userNameInput.interactable = isHospitalAccount;
        mBirthdayText.gameObject.SetActive(!isHospitalAccount);
        
        yearDropdownArrow.enabled = isHospitalAccount;
        monthDropdownArrow.enabled = isHospitalAccount;
        dayDropdownArrow.enabled = isHospitalAccount;
        
        yearDropdown.interactable = isHospitalAccount;
        monthDropdown.interactable = isHospitalAccount;
        dayDropdown.interactable = isHospitalAccount;
    }
}
