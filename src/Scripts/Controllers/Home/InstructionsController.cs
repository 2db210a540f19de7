/*
 * Wires the instructions dialog. InstructionsView creates one controller in Awake and passes
 * itself to InitWithView, which binds the close button and title buttons 1 to 3. Clicking a title
 * hides the title list and scrollbar and shows the matching page. Close first returns from an open
 * page to the list, and hides the dialog only when the list is already showing. A separate path
 * loads content pages on demand, caches them per enum key in contentObjects and switches which one
 * is active.
 */
using Amblyopia;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InstructionsController  {

    #region Private Methods

    private InstructionsView instructionsView;
    //个人资料按钮
    private enum UserProfileContentType  {
       Clinic = 1,
        PersonalInfo = 2,
        EditPassword = 3,
        ParamSetting = 4,

    }
    /// <summary>
    /// key:UserProfileContentType,
    /// value："个人资料页面" // GameObject
    /// </summary>
    private Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();

    #endregion
    #region 按钮方法
    /// <summary>
    /// 治疗提升
    /// </summary>
    public void OnTreatmentEnhance()
    {
        // Plays the shared click feedback, then loads the dialog prefab at this path under the
        // view's mainContent. The three handlers below load the same path.
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", instructionsView.mainContent);

    }
    /// <summary>
    /// 常见问题
    /// </summary>
    public void OnFAQ()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", instructionsView.mainContent);

    }
    /// <summary>
    /// 注意事项
    /// </summary>
    public void OnInstructions()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", instructionsView.mainContent);

    }
    /// <summary>
    /// 版权声明
    /// </summary>
    public void OnCopyright()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", instructionsView.mainContent);

    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClose() {
        GlobalController.Instance.OnClickButton();

        // curPage is 0 while the title list is showing, because index 0 of pages is a placeholder.
        // Any other value means a page is open, so this press returns to the list instead of
        // closing.
        if (instructionsView.curPage!= 0) {
            instructionsView.titleManager.gameObject.SetActive(true);
            instructionsView.pages[instructionsView.curPage].SetActive(false);
            instructionsView.curPage = 0;
            instructionsView.scrollBar.SetActive(true);

            return;
        }

        instructionsView.Hide();
    }



    #endregion




    #region Public Methods
    /// <summary>
    /// 首先绑定按钮
    /// </summary>
    /// <param name="view"></param>
    public void InitWithView(BaseView view) {
        // The cast yields null for any other view type, and InitButtonClick would then throw a
        // NullReferenceException. The view's InitUI must already have filled closeButton and
        // titles.
        instructionsView = view as InstructionsView;
        InitButtonClick();

    }

    #endregion

    #region Private Methods


    /// <summary>
    /// value indexes both titles and pages, which InstructionsView pads with a null at index 0 so
    /// that title n opens page n.
    /// </summary>
    private void OnClickTitle(int value) {
        GlobalController.Instance.OnClickButton();
        instructionsView.titleManager.gameObject.SetActive(false);
        instructionsView.pages[value].SetActive(true);
        instructionsView.scrollBar.SetActive(false);
        instructionsView.curPage = value;
    }

    /// <summary>
    /// 按钮绑定函数
    /// </summary>
    private void InitButtonClick() {
        //绑定关闭按钮
        instructionsView.closeButton.onClick.AddListener(OnClose);
        // Each lambda passes a literal index, so each button opens its own page; only entries 1 to
        // 3 are bound.
        instructionsView.titles[1].onClick.AddListener(() => { OnClickTitle(1); });
        instructionsView.titles[2].onClick.AddListener(() => { OnClickTitle(2); });
        instructionsView.titles[3].onClick.AddListener(() => { OnClickTitle(3); });
    }


    /// <summary>
    /// 选择导航栏按钮处理相关逻辑
    /// </summary>
    /// <param name="toggleTarget"></param>
    private void OnToggleValueChanged(Enum toggleTarget) {
        //判断字典是否已经包含按钮
        if (contentObjects.ContainsKey(toggleTarget)) {
            //遍历所有的Key
            foreach (var key in contentObjects.Keys) {
                // An already-loaded target is shown by activating the entry whose key equals it
                // and deactivating the rest. Boxed enum keys are equal only when both type and
                // value match, and Unity's bool conversion skips entries whose object is null or
                // destroyed.
                GameObject toggleContentObject = null;
                contentObjects.TryGetValue(key, out toggleContentObject);
                if (toggleContentObject) {
                    if (key.Equals(toggleTarget)) {
                        toggleContentObject.SetActive(true);
                    } else {
                        toggleContentObject.SetActive(false);

                    }
                }

            }


        } else Load(toggleTarget);
    }

    /// <summary>
    /// Hides every cached page, then instantiates the prefab for the chosen UserProfileContentType
    /// under mainContent and caches it. A target of another enum type only hides everything.
    /// Dictionary.Add throws on a duplicate key; OnToggleValueChanged avoids this by calling Load
    /// only for keys not yet cached.
    /// </summary>
    private void Load(Enum toggleTarget) {
        //隐藏所有的内容页面
        HideAllContentObject();
        //根据用户所选择的内容类型,实例化相关的内容页面到 contentObject下
        if (toggleTarget is UserProfileContentType) {
            switch ((UserProfileContentType)toggleTarget) {
                case UserProfileContentType.Clinic:
                    GameObject clinicPrefab = Tool.LoadDialog("PersonalData/ClinicContent", instructionsView.mainContent);
                    contentObjects.Add(UserProfileContentType.Clinic, clinicPrefab);
                    break;
                case UserProfileContentType.PersonalInfo:
                    GameObject personalInfoPrefab = Tool.LoadDialog("PersonalData/PersonalInfoContent", instructionsView.mainContent);
                    contentObjects.Add(UserProfileContentType.PersonalInfo, personalInfoPrefab);
                    break;
                case UserProfileContentType.EditPassword:
                    GameObject editPasswordPrefab = Tool.LoadDialog("PersonalData/EditPasswordContent", instructionsView.mainContent);
                    contentObjects.Add(UserProfileContentType.EditPassword, editPasswordPrefab);
                    break;
                case UserProfileContentType.ParamSetting:
                    GameObject paramSettingPrefab = Tool.LoadDialog("PersonalData/ParamSettingContent", instructionsView.mainContent);
                    contentObjects.Add(UserProfileContentType.ParamSetting, paramSettingPrefab);
                    break;
            }
        }
    }


    /// <summary>
    /// 隐藏所有的内容界面
    /// </summary>
    public void HideAllContentObject() {
        //遍历所有的内容页面
        foreach (var go in contentObjects.Values) {
            go.SetActive(false);
        }

    }
    #endregion
}
