/*
 * Runs the dialog for entering a new patient's first clinic record. InitWithView registers the
 * button listeners, initializes the model singleton and fills the doctor dropdown from
 * HomeController's doctor list. In the dropdown, option i+1 maps to the i-th doctor's id and
 * option 0 means no selection. OnEnable preselects the current user's doctor. OnSave reads each
 * control into a new ClinicInfo and rejects a missing doctor or an out-of-range refraction value.
 * It then keeps the record in the public clinicInfo field, submits it with the personal-info
 * controller's userInfo, requests fresh data and closes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;
using UnityEngine.UI;
using libx;
using Scripts.Home.UserProfile;
using System.Data;

public class InitClinicInfoEditDialogController
{
    public static InitClinicInfoEditDialogController Instance
    {
        get
        {
            return singleInstance;
        }
    }
    private static readonly InitClinicInfoEditDialogController singleInstance = new InitClinicInfoEditDialogController();

    /// <summary>
    /// Doctor names in HomeController order; position i in this list is dropdown option i+1.
    /// </summary>
    private List<string> doctorList = new List<string>();
    /// <summary>
    /// Maps a dropdown option index to a doctor id, starting from 1. For example, doctors [(A, 7),
    /// (B, 12)] give {1: 7, 2: 12}, so choosing B (value 2) saves doctorid 12.
    /// </summary>
    private Dictionary<int, uint> doctorDropdownMapping = new Dictionary<int, uint>();

    private InitClinicInfoEditDialogController()
    {

    }

    private InitClinicInfoEditDialogView initClinicInfoEditDialogView;

    private InitClinicInfoEditDialogModel initClinicInfoEditDialogModel;

    /// <summary>
    /// Assigned only after all of OnSave's checks pass.
    /// </summary>
    public ClinicInfo clinicInfo; //创建新的患者之后上传的诊疗信息

    public void InitWithView(BaseView view)
    {
        initClinicInfoEditDialogView = view as InitClinicInfoEditDialogView;
        InitButtonClick();
        initClinicInfoEditDialogModel = InitClinicInfoEditDialogModel.Instance;
        initClinicInfoEditDialogModel.Init();

        InitDoctorDropdownList();

        initClinicInfoEditDialogView.hospitalNameText.text = GlobalController.Instance.UserProfile.szHospital;
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        initClinicInfoEditDialogView.Hide();
        initClinicInfoEditDialogModel.UnRegisterCallBack();
    }

    public void OnSave()
    {
        // This local shadows the clinicInfo field until it is copied there, so an early return
        // leaves the field unchanged.
        ClinicInfo clinicInfo = new ClinicInfo();
        GlobalController.Instance.OnClickButton();
        Debug.Log("修改诊疗信息！");
        clinicInfo.userid = GlobalController.Instance.UserProfile.userid;

        // Option 0 has no doctor mapping, so it counts as no choice; an empty caption is also
        // rejected.
        if (initClinicInfoEditDialogView.doctorDropdown.value == 0 || String.IsNullOrEmpty(initClinicInfoEditDialogView.doctorDropdown.captionText.text))
        {
            Alert.Instance.ShowWarn("请选择就诊医生！", null);
            return;
        }

        uint doctorId = 0;
        // For an option with no mapping, TryGetValue leaves doctorId at 0.
        doctorDropdownMapping.TryGetValue(initClinicInfoEditDialogView.doctorDropdown.value, out doctorId);
        clinicInfo.doctorid = doctorId;

        // For each of the four acuity dropdowns, an empty caption is stored as the text of
        // 0.1.ToString() rather than an empty string.
        if (initClinicInfoEditDialogView.redress_sight_lefteyeText.captionText.text == "")
        {
            clinicInfo.redress_sight_lefteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.redress_sight_lefteye = initClinicInfoEditDialogView.redress_sight_lefteyeText.captionText.text;
        }

        if (initClinicInfoEditDialogView.redress_sight_righteyeText.captionText.text == "")
        {
            clinicInfo.redress_sight_righteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.redress_sight_righteye = initClinicInfoEditDialogView.redress_sight_righteyeText.captionText.text;
        }

        if (initClinicInfoEditDialogView.ucva__lefteyeText.captionText.text == "")
        {
            clinicInfo.ucva_lefteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.ucva_lefteye = initClinicInfoEditDialogView.ucva__lefteyeText.captionText.text;
        }

        if (initClinicInfoEditDialogView.ucva_righteyeText.captionText.text == "")
        {
            clinicInfo.ucva_righteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.ucva_righteye = initClinicInfoEditDialogView.ucva_righteyeText.captionText.text;
        }

        // Blank refraction inputs pass. Any other text must parse as a float no greater than 999
        // for the LeftEye/RightEye fields, or 999.99 for the DS/DC fields.
        if(!IsWithinLimit(initClinicInfoEditDialogView.lquguangText.text, 999f) ||
            !IsWithinLimit(initClinicInfoEditDialogView.lDsText.text, 999.99f) ||
            !IsWithinLimit(initClinicInfoEditDialogView.lDcText.text, 999.99f) ||
            !IsWithinLimit(initClinicInfoEditDialogView.rquguangText.text, 999f) ||
            !IsWithinLimit(initClinicInfoEditDialogView.rDsText.text, 999.99f) ||
            !IsWithinLimit(initClinicInfoEditDialogView.rDcText.text, 999.99f))
        {
            Alert.Instance.ShowWarn("请正确填写屈光状态！", null);
            return;
        }

        // The raw input text is stored here, not a parsed or reformatted number.
        clinicInfo.lquguang = initClinicInfoEditDialogView.lquguangText.text;
        clinicInfo.lDs = initClinicInfoEditDialogView.lDsText.text;
        clinicInfo.lDc = initClinicInfoEditDialogView.lDcText.text;
        clinicInfo.rquguang = initClinicInfoEditDialogView.rquguangText.text;
        clinicInfo.rDs = initClinicInfoEditDialogView.rDsText.text;
        clinicInfo.rDc = initClinicInfoEditDialogView.rDcText.text;
        
        // The first toggle that is on wins, checked in the order Normal, Inner, Outer, and if none
        // is on the code is 3. The right eye and eyetypeid below use the same scheme.
        if (initClinicInfoEditDialogView.lNormNormalToggle.isOn)
        {
            clinicInfo.lNorml = 0;
        }
        else if (initClinicInfoEditDialogView.lNormStrabismusInnerToggle.isOn)
        {
            clinicInfo.lNorml = 1;
        }
        else if (initClinicInfoEditDialogView.lNormStrabismusOuterToggle.isOn)
        {
            clinicInfo.lNorml = 2;
        }
        else
        {
            clinicInfo.lNorml = 3;
        }

        if (initClinicInfoEditDialogView.rNormNormalToggle.isOn)
        {
            clinicInfo.rNorml = 0;
        }
        else if (initClinicInfoEditDialogView.rNormStrabismusInnerToggle.isOn)
        {
            clinicInfo.rNorml = 1;
        }
        else if (initClinicInfoEditDialogView.rNormStrabismusOuterToggle.isOn)
        {
            clinicInfo.rNorml = 2;
        }
        else
        {
            clinicInfo.rNorml = 3;
        }

        // If neither nystagmus toggle is on, nystagmus keeps the value the new ClinicInfo was
        // built with.
        if (initClinicInfoEditDialogView.nystagmusYes_Toggle.isOn)
        {
            clinicInfo.nystagmus = 1;
        }
        else if (initClinicInfoEditDialogView.nystagmusNo_Toggle.isOn)
        {
            clinicInfo.nystagmus = 0;
        }

        // Builds a comma list of reason codes in the fixed order 1, 2, 3, 4, where 3 is form
        // deprivation and 4 is anisometropia. For example, only strabismus and anisometropia on
        // gives ",2,4", which the TrimStart below turns into "2,4". With no reason on, the list is
        // empty.
        string resion = "";
        if (initClinicInfoEditDialogView.reasonAmetropiaToggle.isOn)
        {
            resion += "1";
        }
        if (initClinicInfoEditDialogView.reasonStrabismusAmblyopiaToggle.isOn)
        {
            resion += ",2";
        }
        if (initClinicInfoEditDialogView.reasonFormDeprivationAmblyopiaToggle.isOn)
        {
            resion += ",3";
        }
        if (initClinicInfoEditDialogView.reasonAnisometropiaToggle.isOn)
        {
            resion += ",4";
        }

        clinicInfo.resion = resion.TrimStart(',');

        if (initClinicInfoEditDialogView.ametropiaOfRightEyeToggle.isOn)
        {
            clinicInfo.eyetypeid = 0;
        }
        else if (initClinicInfoEditDialogView.ametropiaOfLeftEyeToggle.isOn)
        {
            clinicInfo.eyetypeid = 1;
        }
        else if (initClinicInfoEditDialogView.ametropiaOfBinoculusToggle.isOn)
        {
            clinicInfo.eyetypeid = 2;
        }
        else
        {
            clinicInfo.eyetypeid = 3;
        }
        Debug.Log(clinicInfo.ucva_lefteye+ "-------------------------------" + clinicInfo.ucva_righteye);
        this.clinicInfo = clinicInfo;

        // The loading indicator appears before the three requests, and the dialog is closed right
        // after they are issued.
        GlobalController.Instance.ShowLoading("");
        // Sends the personal info held by InitPersonalInfoEditDialogController together with this
        // clinic record.
        NetHelper.Instance.AlterUserInfoAndClinic(InitPersonalInfoEditDialogController.Instance.userInfo,clinicInfo);

        NetHelper.Instance.ReqClinicData();     //只刷新诊疗信息

        NetHelper.Instance.SendUserInfo();
               
        OnClose();  //保存修改之后自动关闭该界面
    }

    public void OnEnable()
    {
        UpdateClinicInfo();
        GuideController.Instance.ShowGuide(false, null, 3, false);
    }

    private void UpdateClinicInfo()
    {
        // The selection is reset first so that a doctor from an earlier showing does not stay
        // selected when the current user's doctor is not found.
        initClinicInfoEditDialogView.doctorDropdown.value = 0;
        initClinicInfoEditDialogView.hospitalNameText.text = GlobalController.Instance.UserProfile.szHospital;

        if (GlobalController.Instance.UserInfo != null)
        {
            int index = GetDoctorIndexByName(HomeController.Instance.GetDoctorNameByDoctorId(GlobalController.Instance.UserInfo.doctorid));
            if (index != -1)
            {
                initClinicInfoEditDialogView.doctorDropdown.value = index;
            }
            
        }
    }

    /// <summary>
    /// Returns the dropdown option for a name, offset by one to match doctorDropdownMapping, or -1
    /// if the name is absent. With duplicate names the first match wins.
    /// </summary>
    private int GetDoctorIndexByName(string name)
    {
        for (int i = 0; i < doctorList.Count; i++)
        {
            if (doctorList[i] == name)
            {
                return (i + 1);
            }
        }
        return -1;
    }

    private void InitButtonClick()
    {
        initClinicInfoEditDialogView.saveButton.onClick.AddListener(OnSave);
        // The close button does not call OnClose: on confirmation it quits the application, and on
        // cancel nothing happens.
        initClinicInfoEditDialogView.closeButton.onClick.AddListener(() =>
        {
            MessageBox.Show("关闭","您确定要退出吗？", (confirm) =>
            {
                //点击确认
                if (confirm)
                {
                    GlobalController.Instance.ApplicationQuit();
                }
            }, "确认", "取消");
        });
    }

    private void InitDoctorDropdownList()
    {
        doctorList.Clear();
        doctorDropdownMapping.Clear();
        // With no doctors, both lists are still cleared but the dropdown's options are left as
        // they were.
        if(HomeController.Instance.Doctors.Count > 0)
        {
            for(int i = 0; i < HomeController.Instance.Doctors.Count; i++)
            {
                doctorList.Add(HomeController.Instance.Doctors[i].szname);
                doctorDropdownMapping.Add((i+1), HomeController.Instance.Doctors[i].doctorid);
            }
            initClinicInfoEditDialogView.doctorDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(doctorList);
            initClinicInfoEditDialogView.doctorDropdown.GetComponent<CityEvent>().ResetText();
            initClinicInfoEditDialogView.doctorDropdown.value = 0;
        }
    }

    /// <summary>
    /// Blank or whitespace-only text counts as within the limit; any other text must parse and not
    /// exceed the limit. Only the upper bound is checked: "-5" passes, while "1000" against 999
    /// fails and "abc" fails.
    /// </summary>
    private bool IsWithinLimit(string str, float limit)
    {
        if (str.Trim() != "" && (!float.TryParse(str, out float value) || value > limit))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Makes a shallow copy by reflection. It creates the type through its parameterless
    /// constructor, then copies the value of each public writable property. Reference-type values
    /// are therefore shared with the source, and fields are not copied.
    /// </summary>
    private object Clone(object sampleObject)
    {
        Type sampleType = sampleObject.GetType();
        PropertyInfo[] sampleObjectProps = sampleType.GetProperties();

        object returnObject = sampleType.InvokeMember(
                                    "", BindingFlags.CreateInstance,
                                    null, sampleObject, null);

        foreach (PropertyInfo item in sampleObjectProps)
            if (item.CanWrite)
            {
                object sampleItemValue = item.GetValue(sampleObject, null);
                item.SetValue(returnObject, sampleItemValue, null);
            }

        return returnObject;
    }
}
