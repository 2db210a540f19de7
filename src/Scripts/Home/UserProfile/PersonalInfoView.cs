/*
 * Read-only display of a user's profile. Awake resolves each Text, Toggle and Button by paths
 * relative to this object, then binds to the shared PersonalInfoController singleton. After that,
 * OnEnable passes each reactivation on to the controller. Unlike the edit dialog, it applies no
 * canvas scaling of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PersonalInfoView : BaseView
{
    #region UI参数
    /// <summary>
    /// UI
    /// </summary>
    
    [HideInInspector]
    public GameObject VIP2;
    [HideInInspector]
    public Text userNameText;//用户名
    
    [HideInInspector]
    public Image avatarImg;//头像
    
    [HideInInspector]
    public Transform allAvatar;

    [HideInInspector]
    public Toggle maleToggle, femaleToggle;//性别

    [HideInInspector]
    public Text birthdayYearText;//出生年

    [HideInInspector]
    public Text birthdayMonthText;//出生月

    [HideInInspector]
    public Text birthdayDayText;//日

    [HideInInspector]
    public Text mBirthdayText;

    [HideInInspector]
    public Text telephoneText;//手机号

    [HideInInspector]
    public Text countryText;//国家

    [HideInInspector]
    public Text provinceText;//省

    [HideInInspector]
    public Text cityText;//市

    [HideInInspector]
    public Text MyAddressText;//地址
    
    [HideInInspector]
    public Button EditButton;

    [HideInInspector]
    public Button PrivateButton;
    
    [HideInInspector]
    public Toggle PrivateToggle;
    
    [HideInInspector]
    public Button BindButton;

    [HideInInspector]
    public Button UnbindButton;
    
    [HideInInspector]
    public Text HintText;
    
    [HideInInspector]
    public GameObject VIP1;
    /// <summary>
    /// UI参数定义结束
    /// </summary>
    #endregion

    /// <summary>
    /// 此页面控制器
    /// </summary>
    private PersonalInfoController personalInfoController;
    

    /// <summary>
    /// InitUI has to finish first so that the controller receives a view whose widget fields are
    /// already set.
    /// </summary>
    void Awake()
    {
        InitUI();
        personalInfoController = PersonalInfoController.Instance;
        personalInfoController.InitWithView(this);
    }

    /// <summary>
    /// 初始化UI 节点及部分配置
    /// </summary>
    public void InitUI()
    {
        avatarImg = transform.Find("Scroll View/Viewport/Content/Avatar/Bg/Mask/AvatarContent").GetComponent<Image>();
        // Here AllOfAvatar sits under the Mask node, whereas the edit dialog looks for it beside
        // the Mask, so each path must match its own prefab.
        allAvatar = transform.Find("Scroll View/Viewport/Content/Avatar/Bg/Mask/AllOfAvatar/Viewport/Content");
        userNameText = transform.Find("Scroll View/Viewport/Content/NameText").GetComponent<Text>();
        
        maleToggle = transform.Find("Scroll View/Viewport/Content/Sex/Male").GetComponent<Toggle>();
        femaleToggle = transform.Find("Scroll View/Viewport/Content/Sex/Female").GetComponent<Toggle>();
        
        birthdayYearText = transform.Find("Scroll View/Viewport/Content/Birthday/Year").GetComponent<Text>();
        birthdayMonthText = transform.Find("Scroll View/Viewport/Content/Birthday/Month").GetComponent<Text>();
        birthdayDayText = transform.Find("Scroll View/Viewport/Content/Birthday/Day").GetComponent<Text>();
        mBirthdayText = transform.Find("Scroll View/Viewport/Content/Birthday/BirthdayText").GetComponent<Text>();
        
        telephoneText = transform.Find("Scroll View/Viewport/Content/Phone").GetComponent<Text>();
        
        countryText = transform.Find("Scroll View/Viewport/Content/Address/Country").GetComponent<Text>();
        provinceText = transform.Find("Scroll View/Viewport/Content/Address/Province").GetComponent<Text>();
        cityText = transform.Find("Scroll View/Viewport/Content/Address/City").GetComponent<Text>();
        MyAddressText = transform.Find("Scroll View/Viewport/Content/Address/MyAddress").GetComponent<Text>();
        
        // These controls and HintText are found at the root of this object, outside the
        // scroll-view content that holds the profile fields.
        EditButton = transform.Find("EditButton").GetComponent<Button>();
        PrivateToggle = transform.Find("PrivateToggle").GetComponent<Toggle>();
        PrivateButton = transform.Find("PrivateButton").GetComponent<Button>();
        
        HintText = transform.Find("HintText").GetComponent<Text>();

        // VIP1 and VIP2 are kept as whole GameObjects rather than components, so they can only be
        // shown or hidden as a unit.
        VIP1 = transform.Find("Scroll View/Viewport/Content/VIP1").gameObject;
        
        VIP2 = transform.Find("Scroll View/Viewport/Content/VIP2").gameObject;
    }

    /// <summary>
    /// The null check skips the call only if Awake failed before assigning the controller, because
    /// Awake runs before the first OnEnable.
    /// </summary>
    private void OnEnable()
    {
        personalInfoController?.OnEnable();
    }
}
