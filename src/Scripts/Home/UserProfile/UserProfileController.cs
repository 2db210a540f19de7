/*
 * Drives the profile dialog's four-tab sidebar. InitWithView wires the close button and each tab
 * toggle, then selects the Clinic tab. Selecting a tab shows only its title and its content panel:
 * each panel prefab is loaded into mainContent on the tab's first selection and cached in
 * contentObjects, and later switches only change active states. The four help-style handlers each
 * load the same TreatmentToImprove dialog into mainContent. A static Instance exists, but all
 * state is held per object, so each controller keeps its own view and cache.
 */
using System;
using System.Collections.Generic;
using Amblyopia;
using UnityEngine;
using UnityEngine.UI;

public class UserProfileController
{
    /// <summary>
    /// Dialog UI
    /// </summary>
    private UserProfileView userProfileView;

    /// <summary>
    /// PersonalProfile contents
    /// </summary>
    private enum UserProfileContentType
    {
        /// <summary>
        /// These values also serve as dictionary keys. They are boxed as Enum, so a lookup matches
        /// only when both the enum type and the value agree.
        /// </summary>
        Clinic = 1,
        PersonalInfo = 2,
        EditPassword = 3,
        ParamSetting = 4
    }

    /// <summary>
    /// Maps each tab to its loaded panel. A tab has no entry until it is first selected, and
    /// entries are never removed.
    /// </summary>
    private Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();
    private static readonly UserProfileController singleInstance = new UserProfileController();
    public static UserProfileController Instance => singleInstance;

    /**
    * 初始化
    */
    public void InitWithView(BaseView view)
    {
        // The 'as' cast gives null for any other view type, and the calls that follow would then
        // throw on their first field access.
        userProfileView = view as UserProfileView;
        InitButtonClick();
        
        // Shows Clinic directly and then sets the toggle. If the toggle was off, that assignment
        // fires the listener wired above, which runs the Clinic case again and this time finds the
        // cached panel.
        OnToggleValueChanged(UserProfileContentType.Clinic);//初始化的，默认显示诊所模块
        userProfileView.clinicToggle.isOn = true;
    }

    public void OnTreatmentEnhance()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", userProfileView.mainContent);
    }

    public void OnFAQ()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", userProfileView.mainContent);
    }

    public void OnInstructions()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", userProfileView.mainContent);
    }

    public void OnCopyright()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", userProfileView.mainContent);
    }

    public void OnClose()
    {

        GlobalController.Instance.OnClickButton();
        userProfileView.Hide();
    }

    private void InitButtonClick()
    {
        userProfileView.closeButton.onClick.AddListener(OnClose);
        
        // Each listener ignores the false value sent when a toggle turns off, so a change of tab
        // acts only on the newly selected one.
        userProfileView.clinicToggle.onValueChanged.AddListener((a) =>
        {
            if (a) OnToggleValueChanged(UserProfileContentType.Clinic);
        });
        userProfileView.personalInfoToggle.onValueChanged.AddListener((a) =>
        {
            if (a) OnToggleValueChanged(UserProfileContentType.PersonalInfo);
        });
        userProfileView.editPasswordToggle.onValueChanged.AddListener((a) =>
        {
            if (a) OnToggleValueChanged(UserProfileContentType.EditPassword);
        });
        userProfileView.paramSettingToggle.onValueChanged.AddListener((a) =>
        {
            if (a) OnToggleValueChanged(UserProfileContentType.ParamSetting);
        });
    }

    private void OnToggleValueChanged(UserProfileContentType toggleTarget)
    {
        switch (toggleTarget)
        {
            case UserProfileContentType.Clinic:
                userProfileView.ClinicTitle.SetActive(true);
                userProfileView.PersonalInfoTitle.SetActive(false);
                userProfileView.EditPasswordTitle.SetActive(false);
                userProfileView.ParamSettingsTitle.SetActive(false);
                break;
            case UserProfileContentType.PersonalInfo:
                userProfileView.ClinicTitle.SetActive(false);
                userProfileView.PersonalInfoTitle.SetActive(true);
                userProfileView.EditPasswordTitle.SetActive(false);
                userProfileView.ParamSettingsTitle.SetActive(false);
                break;
            case UserProfileContentType.EditPassword:
                userProfileView.ClinicTitle.SetActive(false);
                userProfileView.PersonalInfoTitle.SetActive(false);
                userProfileView.EditPasswordTitle.SetActive(true);
                userProfileView.ParamSettingsTitle.SetActive(false);
                break;
            case UserProfileContentType.ParamSetting:
                userProfileView.ClinicTitle.SetActive(false);
                userProfileView.PersonalInfoTitle.SetActive(false);
                userProfileView.EditPasswordTitle.SetActive(false);
                userProfileView.ParamSettingsTitle.SetActive(true);
                break;
        }
        
        GlobalController.Instance.OnClickButton();
        //对象不为空
        if (contentObjects.ContainsKey(toggleTarget))
        {
            foreach (var keyValue in contentObjects)
            {
                contentObjects.TryGetValue(keyValue.Key, out GameObject content);
                if (content)
                {
                    if (keyValue.Key.Equals(toggleTarget))
                    {
                        content.SetActive(true);
                    }
                    else
                    {
                        content.SetActive(false);
                    }
                }
            }
        }else //对象为空
        {
            //隐藏所有的Content Objects
            HideAllContentObject();
            switch (toggleTarget)
            {
                case UserProfileContentType.Clinic:
                    GameObject clinicObj =  Tool.LoadDialog("PersonalData/ClinicContent", userProfileView.mainContent);
                    contentObjects.Add(UserProfileContentType.Clinic, clinicObj);
                    break;
                case UserProfileContentType.PersonalInfo:
                    GameObject personalInfoObj =  Tool.LoadDialog("PersonalData/PersonalInfoContent", userProfileView.mainContent);
                    contentObjects.Add(UserProfileContentType.PersonalInfo, personalInfoObj);
                    break;
                case UserProfileContentType.EditPassword:
                    GameObject editPasswordObj =  Tool.LoadDialog("PersonalData/EditPasswordContent", userProfileView.mainContent);
                    contentObjects.Add(UserProfileContentType.EditPassword, editPasswordObj);
                    break;
                case UserProfileContentType.ParamSetting:
                    GameObject paramsSettingObj =  Tool.LoadDialog("PersonalData/ParamSettingContent", userProfileView.mainContent);
                    contentObjects.Add(UserProfileContentType.ParamSetting, paramsSettingObj);
                    break;
            }
        }
    }

    /// <summary>
    /// 隐藏所有的Content
    /// </summary>
    public void HideAllContentObject()
    {
        // Deactivates every cached panel but leaves the title objects as they are.
        foreach (GameObject obj in contentObjects.Values)
        {
            obj.SetActive(false);
        }
    }
}
