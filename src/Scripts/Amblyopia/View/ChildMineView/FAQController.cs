/*
 * Drives an FAQ dialog that shows one of ten pages at a time in place of a list of titles, plus a
 * set of content panels that are loaded once and then toggled. The view fills its lists and then
 * calls InitWithView from its Awake, which wires the close button and ten title buttons to
 * handlers here. A title click hides the title list, shows the matching page and records its index
 * in the view's curPage. Closing first returns to the title list, and only a second close hides
 * the dialog. Loaded panels are kept in contentObjects so later requests reuse them instead of
 * loading again.
 */
using UnityEngine;
using System.Collections.Generic;
using Amblyopia;

public class FAQController
{

    private FAQView FAQView;

    /// <summary>
    /// Cache of loaded panels keyed by boxed enum value; boxed enums compare by type and value, so
    /// each panel kind maps to a single entry.
    /// </summary>
    private Dictionary<System.Enum, GameObject> contentObjects = new Dictionary<System.Enum, GameObject>();

    private enum UserProfileContentType
    {
        Clinic = 1, //诊所
        PersonalInfo = 2, //个人信息
        EditPassword = 3, //修改密码
        ParamSetting = 4, //参数设置
    }

    /// <summary>
    /// Must run after the view's InitUI, because InitButtonClick reads the close button and the
    /// title list that InitUI fills.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        FAQView = view as FAQView;
        InitButtonClick();
    }

    public void OnTreatmentEnhance()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", FAQView.mainContent);
    }
    public void OnFAQ()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", FAQView.mainContent);

    }
    public void OnInstructions()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", FAQView.mainContent);

    }
    public void OnCopyright()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", FAQView.mainContent);

    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();

        // Acts as a back button, because curPage 0 means the title list is showing. For example,
        // on page 3 the first close hides pages[3] and shows the titles again, and a second close
        // hides the dialog.
        if (FAQView.curPage!=0)
        {

            FAQView.titleManager.gameObject.SetActive(true);
            FAQView.pages[FAQView.curPage].SetActive(false);
            FAQView.curPage = 0;
        }
        else
        {
            FAQView.Hide();
        }
       
    }

    void OnClickTitle(int value)
    {
        GlobalController.Instance.OnClickButton();

        FAQView.titleManager.gameObject.SetActive(false);  //先让标题消失
        // The value indexes pages directly because pages[0] is a null placeholder, so title n
        // opens pages[n].
        FAQView.pages[value].SetActive(true);
        FAQView.curPage = value;
    }

    private void InitButtonClick()
    {
        FAQView.closeButton.onClick.AddListener(OnClose);
        // Titles 1 to 10 are wired one by one, so titles needs at least eleven entries (the
        // placeholder plus ten buttons) or indexing throws here. Each lambda captures a literal,
        // so every button passes its own index.
        FAQView.titles[1].onClick.AddListener(() => OnClickTitle(1));
        FAQView.titles[2].onClick.AddListener(() => OnClickTitle(2));
        FAQView.titles[3].onClick.AddListener(() => OnClickTitle(3));
        FAQView.titles[4].onClick.AddListener(() => OnClickTitle(4));
        FAQView.titles[5].onClick.AddListener(() => OnClickTitle(5));
        FAQView.titles[6].onClick.AddListener(() => OnClickTitle(6));
        FAQView.titles[7].onClick.AddListener(() => OnClickTitle(7));
        FAQView.titles[8].onClick.AddListener(() => OnClickTitle(8));
        FAQView.titles[9].onClick.AddListener(() => OnClickTitle(9));
        FAQView.titles[10].onClick.AddListener(() => OnClickTitle(10));
    }

    private void OnToggleValueChanged(System.Enum toggleTarget)
    {
        // Already loaded: activate the requested panel and deactivate every other cached one.
        if (contentObjects.ContainsKey(toggleTarget))
        {
            foreach (var item in contentObjects.Keys)
            {
                GameObject target = null;
                contentObjects.TryGetValue(item, out target);
                // Unity's bool conversion also treats destroyed objects as false, so panels
                // destroyed elsewhere are skipped.
                if (target)
                {
                    if (item.Equals(toggleTarget))
                    {
                        target.SetActive(true);
                    }
                    else
                    {
                        target.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Not yet loaded: hide the cached panels, then load the new one and store it, so the
            // next request for it takes the branch above. Enum values that are not
            // UserProfileContentType load nothing and leave every panel hidden.
            HideAllContentObject();

            if (toggleTarget is UserProfileContentType)
            {
                UserProfileContentType contentType = (UserProfileContentType)toggleTarget;
                switch (contentType)
                {

                    case UserProfileContentType.Clinic:
                        GameObject clinicContent = Tool.LoadDialog("PersonalData/ClinicContent", FAQView.mainContent);
                        contentObjects.Add(UserProfileContentType.Clinic, clinicContent);
                        return;

                    case UserProfileContentType.PersonalInfo:
                        GameObject personalInfoContent = Tool.LoadDialog("PersonalData/PersonalInfoContent", FAQView.mainContent);
                        contentObjects.Add(UserProfileContentType.PersonalInfo, personalInfoContent);
                        return;

                    case UserProfileContentType.EditPassword:
                        GameObject editPasswordContent = Tool.LoadDialog("PersonalData/EditPasswordContent", FAQView.mainContent);
                        contentObjects.Add(UserProfileContentType.EditPassword, editPasswordContent);
                        return;

                    case UserProfileContentType.ParamSetting:

                        GameObject paramSettingContent = Tool.LoadDialog("PersonalData/ParamSettingContent", FAQView.mainContent);
                        contentObjects.Add(UserProfileContentType.ParamSetting, paramSettingContent);
                        return;
                }
            }
        }
    }

    /// <summary>
    /// Deactivates each cached panel but keeps it in the cache, so it can be shown again without
    /// reloading.
    /// </summary>
    public void HideAllContentObject()
    {
        foreach (var item in contentObjects.Values)
        {
            item.SetActive(false);
        }
    }
}
