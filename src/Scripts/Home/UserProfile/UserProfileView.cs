/*
 * Profile dialog shell. Awake resolves the close button, the four sidebar toggles, the four title
 * objects and the mainContent host by path, and scales ScaleLayer to the canvas. It then creates
 * its own UserProfileController and binds to it, which selects the Clinic tab straight away.
 * Binding happens after InitUI, so every field the controller uses is already set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UserProfileView : DialogBaseView
{

    [HideInInspector]
    public Button closeButton;
    
    [HideInInspector]
    public GameObject ClinicTitle;
    
    [HideInInspector]
    public GameObject PersonalInfoTitle;
    
    [HideInInspector]
    public GameObject EditPasswordTitle;
    
    [HideInInspector]
    public GameObject ParamSettingsTitle;
    
    [HideInInspector]
    public Toggle clinicToggle;
    
    [HideInInspector]
    public Toggle personalInfoToggle;
    
    [HideInInspector]
    public Toggle editPasswordToggle;
    
    [HideInInspector]
    public Toggle paramSettingToggle;
    
    [HideInInspector]
    public GameObject mainContent;

    private UserProfileController userProfileController;
    public HomeView homeView;
    private void Awake()
    {
        InitUI();
        // This is a new controller rather than the shared Instance, so each dialog object gets its
        // own panel cache.
        userProfileController = new UserProfileController();
        userProfileController.InitWithView(this);
    }
/// <summary>
/// 初始化UI 节点及部分配置
/// </summary>
    public void InitUI()
    {
        // The Canvas object must carry a HomeView component, or this lookup leaves homeView null.
        homeView = GameObject.Find("Canvas").GetComponent<HomeView>();
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        
        clinicToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/Clinic").GetComponent<Toggle>();
        personalInfoToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/PersonalInfo").GetComponent<Toggle>();
        editPasswordToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/EditPassword").GetComponent<Toggle>();
        paramSettingToggle = transform.Find("Dialog/ScaleLayer/DialogContent/SideBar/ParamSetting").GetComponent<Toggle>();
        
        // Host object the controller passes to Tool.LoadDialog for every tab panel and help
        // dialog.
        mainContent = transform.Find("Dialog/ScaleLayer/DialogContent/MainContent").gameObject;
        
        ClinicTitle = transform.Find("Dialog/ScaleLayer/Titles/ClinicTitle").gameObject;
        PersonalInfoTitle = transform.Find("Dialog/ScaleLayer/Titles/PersonalInfoTitle").gameObject;
        EditPasswordTitle = transform.Find("Dialog/ScaleLayer/Titles/EditPasswordTitle").gameObject;
        ParamSettingsTitle = transform.Find("Dialog/ScaleLayer/Titles/ParamSettingsTitle").gameObject;
    }

// --------------------------------------------------
// 规范UI 的缩放
// --------------------------------------------------
    private void Resize() {
        var canvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        var scaleX = canvasSize.x / 1920f;
        var scaleY = canvasSize.y / 1080f;
        var scale = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }
}
