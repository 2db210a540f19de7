/*
 * Settings view variant that binds a flatter layout under Content and adds its own hospital-style
 * controls. Its InitUI replaces the base one without calling it, so the base's hospital toggles,
 * GoodEyeDegree, FlashDegree, hospitalParams and userParams are not assigned here, and
 * SetHospitalParamsActive is not run. The controller's null checks then skip those parts. Awake
 * and OnEnable are inherited, so the shared ParamSettingController still drives the per-eye
 * dropdowns and the buttons.
 */
using Scripts.Entity;
using UnityEngine;
using UnityEngine.UI;

public class ParamSettingOfflineView : ParamSettingView
{
    [HideInInspector]
    public Dropdown YSYzgyzcdDropdown; //Y - 自动降级次数 - 半小时 30min
    [HideInInspector]
    public Dropdown TSSssplDropdown;//T - 刺激频率
    [HideInInspector]
    public Toggle TSSbjcjWuToggle;//B-背景视频 - 否
    [HideInInspector]
    public Toggle TSSbjcjYouToggle;//B-背景视频 - 是
    [HideInInspector]
    public Toggle PStyzxlfWuToggle;//P-屏幕闪动
    [HideInInspector]
    public Toggle PStyzxlfYouToggle;//P-屏幕闪动


    private ParamSettingController paramSettingController;

    /// <summary>
    /// Runs from the inherited Awake through the virtual call, before the controller binds. Every
    /// listed path must exist.
    /// </summary>
    public override void InitUI()
    {
        this.LVisionLevelDropdown = transform.Find("Content/LVision").GetComponent<Dropdown>();
        this.LSpaceLevelDropdown = transform.Find("Content/LSpace").GetComponent<Dropdown>();
        this.LBlinkLevelDropdown = transform.Find("Content/LBlink").GetComponent<Dropdown>();
        this.RVisionLevelDropdown = transform.Find("Content/RVision").GetComponent<Dropdown>();
        this.RSpaceLevelDropdown = transform.Find("Content/RSpace").GetComponent<Dropdown>();
        this.RBlinkLevelDropdown = transform.Find("Content/RBlink").GetComponent<Dropdown>();
        this.saveButton = transform.Find("Content/SaveButton").GetComponent<Button>();
        this.cancelButton = transform.Find("Content/CancelButton").GetComponent<Button>();

        this.normalGameToggle = transform.Find("Content/GameOptions/NormalGame").GetComponent<Toggle>();
        this.childrenGameToggle = transform.Find("Content/GameOptions/ChildrenGame").GetComponent<Toggle>();
        this.powerBootToggle = transform.Find("Content/GameOptions/PowerBoot").GetComponent<Toggle>();

        YSYzgyzcdDropdown = transform.Find("Content/YSYzgyzcd").GetComponent<Dropdown>();
        TSSssplDropdown = transform.Find("Content/TSSsspl").GetComponent<Dropdown>();
        TSSbjcjWuToggle = transform.Find("Content/TSSbjcj/Wu").GetComponent<Toggle>();
        TSSbjcjYouToggle = transform.Find("Content/TSSbjcj/You").GetComponent<Toggle>();
        PStyzxlfWuToggle = transform.Find("Content/PStyzxlf/Wu").GetComponent<Toggle>();
        PStyzxlfYouToggle = transform.Find("Content/PStyzxlf/You").GetComponent<Toggle>();

    }


    /// <summary>
    /// Fills only the extra controls from a UserProfile, separately from the controller's
    /// UpdateSettings. Each on/off pair is set from one field, so a value other than 0 or 1 leaves
    /// both toggles off; for example, isstimulback 2 turns off both Wu and You.
    /// </summary>
    public void UpdateSettings(UserProfile userProfile)//更新参数设置
    {
        //医院
        YSYzgyzcdDropdown.value = (int)userProfile.inhibitionarg;
        // Stored values are used directly as dropdown indices, with no offset.
        TSSssplDropdown.value = (int)userProfile.tflickerfrequency;

        TSSbjcjWuToggle.isOn = userProfile.isstimulback == 0;
        TSSbjcjYouToggle.isOn = userProfile.isstimulback == 1;
        PStyzxlfWuToggle.isOn = userProfile.isflash == 0;
        PStyzxlfYouToggle.isOn = userProfile.isflash == 1;
    }

}
