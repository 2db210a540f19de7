using Scripts.NetWork;
using Amblyopia;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CopyrightController
{
    private uint curPage = 1;

    private enum UserProfileContentType
    {
        Clinic=1,
        PersonalInfo,
        EditPassword,
        ParamSetting
    };

    private CopyrightView copyrightView;

    /// <summary>
    /// The key type is Enum rather than UserProfileContentType, so any enum value can be a key.
    /// Only panels created in OnToggleValueChanged are ever added.
    /// </summary>
    private Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();

    public void InitWithView(BaseView view)
    {
        copyrightView = view as CopyrightView;
        InitButtonClick();
    }

    public void OnTreatmentEnhance()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", copyrightView.mainContent);
    }

    public void OnFAQ()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", copyrightView.mainContent);
    }

    public void OnInstructions()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", copyrightView.mainContent);
    }

    public void OnCopyright()
    {
        GlobalController.Instance.OnClickButton();
        Tool.LoadDialog("TreatmentToImprove/TreatmentToImprove", copyrightView.mainContent);
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        copyrightView.Hide();
    }

    private void InitButtonClick()
    {
        copyrightView.closeButton.onClick.AddListener(OnClose);
    }

    /// <summary>
    /// Example: with Clinic and PersonalInfo cached, passing PersonalInfo activates that panel and
    /// deactivates Clinic without loading anything.
    /// </summary>
    private void OnToggleValueChanged(Enum toggleTarget)
    {
        if (contentObjects.ContainsKey(toggleTarget))
        {
            foreach(Enum key in contentObjects.Keys)
            {
                contentObjects.TryGetValue(key, out GameObject contentObject);
                // Unity's bool conversion on UnityEngine.Object skips entries whose GameObject has
                // been destroyed.
                if (contentObject)
                {
                    if (key.Equals(toggleTarget))
                    {
                        contentObject.SetActive(true);
                    }
                    else
                    {
                        contentObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // This is the first selection of this key, so every cached panel is hidden before the
            // new one is loaded beside them.
            HideAllContentObject();
            // Keys of any other enum type load nothing, so for them the call only hides every
            // panel.
            if (toggleTarget is UserProfileContentType)
            {
                UserProfileContentType contentType = (UserProfileContentType)toggleTarget;
                switch (contentType)
                {
                    case UserProfileContentType.Clinic:
                        GameObject clinicContent = Tool.LoadDialog("PersonalData/ClinicContent", copyrightView.mainContent);
                        contentObjects.Add(UserProfileContentType.Clinic, clinicContent);

                        break;
                    case UserProfileContentType.PersonalInfo:
                        GameObject personalInfoContent = Tool.LoadDialog("PersonalData/PersonalInfoContent", copyrightView.mainContent);
                        contentObjects.Add(UserProfileContentType.PersonalInfo, personalInfoContent);

                        break;
                    case UserProfileContentType.EditPassword:
                        GameObject editPasswordContent = Tool.LoadDialog("PersonalData/EditPasswordContent", copyrightView.mainContent);
                        contentObjects.Add(UserProfileContentType.EditPassword, editPasswordContent);

                        break;
                    case UserProfileContentType.ParamSetting:
                        GameObject paramSettingContent = Tool.LoadDialog("PersonalData/ParamSettingContent", copyrightView.mainContent);
                        contentObjects.Add(UserProfileContentType.ParamSetting, paramSettingContent);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The panels stay in the dictionary, so a later selection reactivates them instead of loading
    /// them again.
    /// </summary>
    public void HideAllContentObject()
    {
        foreach (GameObject g in contentObjects.Values)
        {
            g.SetActive(false);
        }
    }

}
