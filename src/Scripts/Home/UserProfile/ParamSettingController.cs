/*
 * Drives the parameter settings screen as a single shared instance. A ParamSettingView calls
 * InitWithView from its Awake, which records whether the user is a hospital user, prepares
 * ParamSettingModel and wires the view's buttons and dropdowns. Each time the view is enabled,
 * OnEnable fills the controls either from GlobalController's cached paramSetting or by asking the
 * model to fetch the settings. Save turns the control states back into a ParamSetting and sends it
 * through the hospital or the non-hospital model call, while Cancel repaints from the cache. The
 * hospital widgets are null-checked throughout, so the same logic serves views that lack them.
 */
using Scripts.Entity;
using Scripts.Home.UserProfile;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 医生和用户参数设置
/// </summary>
public class ParamSettingController
{
    /// <summary>
    /// Eagerly created single instance; the private constructor keeps other code from making more.
    /// </summary>
    private static readonly ParamSettingController singleInstance = new ParamSettingController();
    /// <summary>
    /// Copied from the user profile when InitWithView runs; 0 selects the non-hospital save path in
    /// OnSave.
    /// </summary>
    private int is_hospital;

    public static ParamSettingController Instance
    {
        get { return singleInstance; }
    }

    private ParamSettingView paramSettingView;
    private ParamSettingModel paramSettingModel;
    /// <summary>
    /// Gate against repeated saves. OnSave clears it, and only OnEnable sets it back to true, so a
    /// second Save press before the view is re-enabled does nothing.
    /// </summary>
    public bool isSave = true;

    private ParamSettingController()
    {
    }

    /// <summary>
    /// Rebinds the singleton to the given view on each call. The view must be a ParamSettingView or
    /// a subclass, because the cast yields null otherwise.
    /// </summary>
    public void InitWithView(BaseView view)
    {
         is_hospital = (int)GlobalController.Instance.UserProfile.is_inhospital;
         paramSettingView = view as ParamSettingView;
        paramSettingModel = ParamSettingModel.Instance;
        paramSettingModel.Init();

        InitButtonClick();
        // Power-on autostart is hidden on iOS and Android. Its toggle still exists and is still
        // read in OnSave.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            paramSettingView.powerBootToggle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the settings into the global UserProfile first, then mirrors them onto the controls.
    /// Dropdown writes can raise their value-changed listeners, so the order of the control updates
    /// below matters.
    /// </summary>
    public void UpdateSettings(ParamSetting paramSetting)//更新参数设置
    {
        //医院用户参数
        GlobalController.Instance.UserProfile.tflickerfrequency = paramSetting.tflickerfrequency;

        GlobalController.Instance.UserProfile.isflash = paramSetting.isflash;
        GlobalController.Instance.UserProfile.inhibitionarg = paramSetting.inhibitionarg;
        GlobalController.Instance.UserProfile.isstimulback = paramSetting.isstimulback;
        //用户参数
        GlobalController.Instance.UserProfile.lspatialFrequency = paramSetting.lspatialFrequency;
        GlobalController.Instance.UserProfile.lflickerFrequency = paramSetting.lflickerFrequency;
        GlobalController.Instance.UserProfile.rspatialFrequency = paramSetting.rspatialFrequency;
        GlobalController.Instance.UserProfile.rflickerFrequency = paramSetting.rflickerFrequency;
        GlobalController.Instance.UserProfile.is_selfstart = paramSetting.is_selfstart;
        GlobalController.Instance.UserProfile.is_childgame = paramSetting.is_childgame;

        if (paramSettingView.GoodEyeDegree != null)//自动降级比例
        {
            paramSettingView.GoodEyeDegree.value = (int)paramSetting.inhibitionarg;
        }
        if (paramSettingView.FlashDegree != null)//闪烁刺激频次
        {
            paramSettingView.FlashDegree.value = (int)paramSetting.tflickerfrequency;
        }

        // Setting the vision dropdown raises OnLVisionLevelChanged, which overwrites the space and
        // blink dropdowns from its own table. The next two lines run after it and restore the
        // stored values, so they must stay below this one.
        paramSettingView.LVisionLevelDropdown.value = (int)paramSetting.lspatialFrequency;
        paramSettingView.LSpaceLevelDropdown.value = (int)paramSetting.lspatialFrequency;
        // The blink dropdown index is the stored flicker frequency minus 2, floored at 0. For
        // example, lflickerFrequency 5 gives index 3, while 2 or less gives index 0. OnSave adds
        // the 2 back, so a stored 1 is saved as 2.
        paramSettingView.LBlinkLevelDropdown.value = ((int)paramSetting.lflickerFrequency - 2) > 0 ? (int)paramSetting.lflickerFrequency - 2 : 0;
        paramSettingView.RVisionLevelDropdown.value = (int)paramSetting.rspatialFrequency;
        paramSettingView.RSpaceLevelDropdown.value = (int)paramSetting.rspatialFrequency;
        paramSettingView.RBlinkLevelDropdown.value = ((int)paramSetting.rflickerFrequency - 2) > 0 ? (int)paramSetting.rflickerFrequency - 2 : 0;

        // Only the matching game-mode toggle is switched on; the other toggle is not touched here.
        paramSettingView.powerBootToggle.isOn = paramSetting.is_selfstart == 1;
        if (paramSetting.is_childgame == 1)
        {
            paramSettingView.childrenGameToggle.isOn = true;
        }
        else
        {
            paramSettingView.normalGameToggle.isOn = true;
        }

        // 0 means off and any other value means on; isflash below follows the same rule.
        if (paramSetting.isstimulback == 0)                   //通视时背景刺激
        {
            if (paramSettingView.Offisstimulback != null)
                paramSettingView.Offisstimulback.isOn = true;
        }
        else
        {
            if (paramSettingView.Offisstimulback != null)
                paramSettingView.Onisstimulback.isOn = true;
        }

        if (paramSetting.isflash == 0)          // 屏幕闪烁刺激
        {
            if (paramSettingView.OffFlash != null)
                paramSettingView.OffFlash.isOn = true;
        }
        else
        {
            if (paramSettingView.OffFlash != null)
                paramSettingView.OnFlash.isOn = true;
        }
    }

    /// <summary>
    /// Shows the loading indicator. When nothing is cached, it asks the model to fetch the
    /// settings; otherwise it repaints from the cache and hides the indicator itself. In the fetch
    /// branch this method leaves the indicator showing.
    /// </summary>
    public void OnEnable()
    {
        GlobalController.Instance.ShowLoading("");
        if (GlobalController.Instance.paramSetting == null)
        {
            paramSettingModel.GetSettings();
        }
        else
        {
            UpdateSettings(GlobalController.Instance.paramSetting);
            GlobalController.Instance.HideLoading();
        }

        // Re-arms saving each time the screen is shown.
        isSave = true;
    }

    //设置用户参数编辑是否可用
    private void SetParamEditEnable(bool editable)
    {
        paramSettingView.LVisionLevelDropdown.interactable = editable;
        paramSettingView.LSpaceLevelDropdown.interactable = editable;
        paramSettingView.LBlinkLevelDropdown.interactable = editable;
        paramSettingView.RVisionLevelDropdown.interactable = editable;
        paramSettingView.RSpaceLevelDropdown.interactable = editable;
        paramSettingView.RBlinkLevelDropdown.interactable = editable;
    }

    /// <summary>
    /// Registered as a PointerClick trigger on every dropdown and toggle in InitButtonClick. It
    /// only plays the shared click feedback and ignores the event data.
    /// </summary>
    void OnClickDropdown(BaseEventData bed)//声音
    {
        GlobalController.Instance.OnClickButton();
    }
    
    /// <summary>
    /// 保存参数
    /// </summary>
    private void OnSave()
    {
        // Returns at once while an earlier save is pending. isSave is cleared before any work, so
        // rapid double presses build only one ParamSetting.
        if (!isSave)
        {
            return;
        }
        isSave = false;
        GlobalController.Instance.OnClickButton();

        // Starts from a fresh ParamSetting. Any field whose widget is null (the hospital controls)
        // keeps the value that new ParamSetting() gives it, not the cached one.
        ParamSetting paramSetting = new ParamSetting();
        paramSetting.lspatialFrequency = (uint)paramSettingView.LSpaceLevelDropdown.value;
        // Reverses the offset in UpdateSettings: index 0 is saved as 2, and index 3 as 5.
        paramSetting.lflickerFrequency = (uint)paramSettingView.LBlinkLevelDropdown.value + 2;
        paramSetting.rspatialFrequency = (uint)paramSettingView.RSpaceLevelDropdown.value;
        paramSetting.rflickerFrequency = (uint)paramSettingView.RBlinkLevelDropdown.value + 2;
        paramSetting.is_selfstart = (uint)(paramSettingView.powerBootToggle.isOn ? 1 : 0);
        // Child mode is derived from the normal-game toggle: 0 when it is on, otherwise 1. The
        // children toggle itself is not read.
        paramSetting.is_childgame = (uint)(paramSettingView.normalGameToggle.isOn ? 0 : 1);
        if (paramSettingView.Offisstimulback != null)
            paramSetting.isstimulback = (uint)(paramSettingView.Offisstimulback.isOn ? 0 : 1);  //通视时背景刺激
        if (paramSettingView.OffFlash != null)
            paramSetting.isflash = (uint)(paramSettingView.OffFlash.isOn ? 0 : 1);              // 屏幕闪烁刺激
        //医院参数设置
        if (paramSettingView.FlashDegree != null)
            paramSetting.tflickerfrequency = (uint)paramSettingView.FlashDegree.value;            //闪烁刺激频次
        if (paramSettingView.GoodEyeDegree != null)
            paramSetting.inhibitionarg = (uint)paramSettingView.GoodEyeDegree.value;              //自动降级比例

        // is_hospital was read in InitWithView. A value of 0 goes through SaveSettings; any other
        // value goes through SaveHospitalSettings, which also receives the per-eye values.
        if (is_hospital == 0)
        {
            paramSettingModel.SaveSettings(paramSetting);

        }
        else
        {
            paramSettingModel.SaveHospitalSettings(paramSetting);
        }
    }

    /// <summary>
    /// 不保存参数，刷新参数
    /// </summary>
    private void OnCancel()
    {
        // Repaints every control and the global UserProfile from the cached paramSetting,
        // discarding unsaved edits. It relies on that cache having been filled.
        GlobalController.Instance.OnClickButton();
        UpdateSettings(GlobalController.Instance.paramSetting);
    }

    //医院
    private void OnGoodEyeDegreeChanged(int index)//自动降级比例
    {
        // Views without this hospital dropdown skip the handler entirely.
        if (paramSettingView.GoodEyeDegree == null)
        {
            return;
        }
        // The value is set to the incoming index before the switch. Cases 0–9 assign that same
        // index again, and any other index keeps it. Assigning a Dropdown its current value does
        // not raise onValueChanged, so this does not recurse.
        paramSettingView.GoodEyeDegree.value = index;
        switch (index)
        {
            case 0:
                paramSettingView.GoodEyeDegree.value = 0;
                break;
            case 1:
                paramSettingView.GoodEyeDegree.value = 1;
                break;
            case 2:
                paramSettingView.GoodEyeDegree.value = 2;
                break;
            case 3:
                paramSettingView.GoodEyeDegree.value = 3;
                break;
            case 4:
                paramSettingView.GoodEyeDegree.value = 4;
                break;
            case 5:
                paramSettingView.GoodEyeDegree.value = 5;
                break;
            case 6:
                paramSettingView.GoodEyeDegree.value = 6;
                break;
            case 7:
                paramSettingView.GoodEyeDegree.value = 7;
                break;
            case 8:
                paramSettingView.GoodEyeDegree.value = 8;
                break;
            case 9:
                paramSettingView.GoodEyeDegree.value = 9;
                break;
            default:
                break;
        }
    }

    //医院
    private void OnFlashDegreeChanged(int index)//闪烁刺激频次
    {
        if (paramSettingView.FlashDegree == null)
        {
            return;
        }
        // Same pattern as the good-eye handler, for indices 0–2.
        paramSettingView.FlashDegree.value = index;
        switch (index)
        {
            case 0:
                paramSettingView.FlashDegree.value = 0;
                break;
            case 1:
                paramSettingView.FlashDegree.value = 1;
                break;
            case 2:
                paramSettingView.FlashDegree.value = 2;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Keeps the left space dropdown equal to the vision index and picks a blink index from it: 0
    /// gives 0, 1–4 give 1, and 5–6 give 2; any other index leaves blink unchanged. For example,
    /// vision 5 sets blink index 2, which OnSave stores as lflickerFrequency 4.
    /// </summary>
    private void OnLVisionLevelChanged(int index)
    {
        paramSettingView.LSpaceLevelDropdown.value = index;
        switch (index)
        {
            case 0:
                paramSettingView.LBlinkLevelDropdown.value = 0;
                break;
            case 1:
            case 2:
                paramSettingView.LBlinkLevelDropdown.value = 1;
                break;
            case 3:
            case 4:
                paramSettingView.LBlinkLevelDropdown.value = 1;
                break;
            case 5:
                paramSettingView.LBlinkLevelDropdown.value = 2;
                break;
            case 6:
                paramSettingView.LBlinkLevelDropdown.value = 2;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Right-eye twin of OnLVisionLevelChanged, using the same table.
    /// </summary>
    private void OnRVisionLevelChanged(int index)
    {
        paramSettingView.RSpaceLevelDropdown.value = index;
        switch (index)
        {
            case 0:
                paramSettingView.RBlinkLevelDropdown.value = 0;
                break;
            case 1:
            case 2:
                paramSettingView.RBlinkLevelDropdown.value = 1;
                break;
            case 3:
            case 4:
                paramSettingView.RBlinkLevelDropdown.value = 1;
                break;
            case 5:
                paramSettingView.RBlinkLevelDropdown.value = 2;
                break;
            case 6:
                paramSettingView.RBlinkLevelDropdown.value = 2;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 绑定按钮点击回调
    /// </summary>
    private void InitButtonClick()
    {
        // Save and Cancel are tied to the view's buttons, and each vision dropdown drives its
        // space and blink partners.
        paramSettingView.saveButton.onClick.AddListener(OnSave);
        paramSettingView.cancelButton.onClick.AddListener(OnCancel);
        paramSettingView.LVisionLevelDropdown.onValueChanged.AddListener(OnLVisionLevelChanged);
        paramSettingView.RVisionLevelDropdown.onValueChanged.AddListener(OnRVisionLevelChanged);
        // The hospital dropdowns may be null, hence the null-conditional.
        paramSettingView.GoodEyeDegree?.onValueChanged.AddListener(OnGoodEyeDegreeChanged);
        paramSettingView.FlashDegree?.onValueChanged.AddListener(OnFlashDegreeChanged);
        // One Entry object is shared by every trigger list below; on PointerClick it only plays
        // the click sound.
        EventTrigger.Entry myClick = new EventTrigger.Entry();
        myClick.eventID = EventTriggerType.PointerClick;
        myClick.callback = new EventTrigger.TriggerEvent();
        myClick.callback.AddListener(OnClickDropdown);

        // Each of these objects must carry an EventTrigger component, or GetComponent returns null
        // and Add throws. The ?. on the last two lines covers only a null dropdown, not a missing
        // EventTrigger.
        paramSettingView.LSpaceLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.LBlinkLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.LVisionLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.RSpaceLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.RBlinkLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.RVisionLevelDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.powerBootToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.normalGameToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.childrenGameToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.FlashDegree?.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
        paramSettingView.GoodEyeDegree?.gameObject.GetComponent<EventTrigger>().triggers.Add(myClick);
    }
}
