/*
 * Eager singleton that runs the clinic-information edit dialog: it loads the current ClinicInfo
 * into the dialog's controls and writes the edited controls back as a new ClinicInfo. InitWithView
 * must be called first: it binds the view, registers the close and save handlers, initializes
 * ClinicInfoEditDialogModel and builds the doctor list. OnEnable and OnSave both depend on that
 * doctor list and its index-to-id mapping. On save, toggles are encoded as small integer codes and
 * a comma-separated reason list, validated, and passed to the model and to
 * ClinicContentController. On enable, the same codes are decoded back from
 * ClinicContentController's ClinicInfo into toggle states and dropdown indexes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

using Scripts.Entity;
using Scripts.Home.UserProfile;
using Scripts.HomeModule.UserProfile;

/// <summary>
/// 诊疗信息编辑框Contoller
/// </summary>
public class ClinicInfoEditDialogController
{
    /// <summary>
    /// Created once when the class is first used; with the private constructor, Instance is the
    /// only way to reach the controller.
    /// </summary>
    private static readonly ClinicInfoEditDialogController singleInstance = new ClinicInfoEditDialogController();

    private ClinicInfoEditDialogView clinicInfoEditDialogView;

    private ClinicInfoEditDialogModel clinicInfoEditDialogModel;

    /// <summary>
    /// Doctor names in dropdown option order; list position i matches dropdown value i + 1, because
    /// dropdown value 0 means no doctor is chosen.
    /// </summary>
    private List<string> doctorList = new List<string>();

    /// <summary>
    /// Maps a dropdown value (starting at 1) to a doctor id; it is rebuilt together with doctorList
    /// so that both always describe the same option order.
    /// </summary>
    private Dictionary<int, uint> doctorDropdownMapping = new Dictionary<int, uint>();
    public static ClinicInfoEditDialogController Instance
    {
        get
        {
            return singleInstance;
        }
    }
    private ClinicInfoEditDialogController()
    {
    }

    /// <summary>
    ///  与View绑定
    /// </summary>
    /// <param name="view"></param>
    public void InitWithView(BaseView view)
    {
        // A view of any other type becomes null here, and InitButtonClick on the next line then
        // throws.
        this.clinicInfoEditDialogView = view as ClinicInfoEditDialogView;

        // Listeners are added, not replaced, so each call to InitWithView registers OnClose and
        // OnSave once more on the same buttons.
        this.InitButtonClick();

        this.clinicInfoEditDialogModel = ClinicInfoEditDialogModel.Instance;
        this.clinicInfoEditDialogModel.Init();

        this.clinicInfoEditDialogView.hospitalNameText.text = GlobalController.Instance.UserProfile.szHospital;
        // The doctor list is rebuilt on every bind, and the dropdown is reset to value 0 (no
        // doctor) whenever at least one doctor exists.
        this.InitDoctorDropdownList();
    }

    /// <summary>
    /// 关闭诊疗信息编辑框
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        clinicInfoEditDialogView.Hide();
    }

    /// <summary>
    /// 保存诊疗信息
    /// </summary>
    public void OnSave()
    {
        // Builds a new ClinicInfo from the dialog controls; it stops with a warning, sending
        // nothing, if no doctor is chosen or a refraction field fails validation.
        ClinicInfo clinicInfo = new ClinicInfo();
        GlobalController.Instance.OnClickButton();
        Debug.Log("修改诊疗信息！");
        clinicInfo.userid = GlobalController.Instance.UserProfile.userid;
        // Value 0 is the "no doctor" slot, because doctor options are mapped from 1 upward in
        // InitDoctorDropdownList.
        if (clinicInfoEditDialogView.doctorDropdown.value == 0 || string.IsNullOrEmpty(clinicInfoEditDialogView.doctorDropdown.captionText.text))
        {
            Alert.Instance.ShowWarn("请选择就诊医生！");
            return;
        }
        uint _doctorId = 0;
        // If the value has no mapping entry, TryGetValue leaves _doctorId as 0, and 0 is what gets
        // sent.
        this.doctorDropdownMapping.TryGetValue(clinicInfoEditDialogView.doctorDropdown.value, out _doctorId);
        clinicInfo.doctorid = _doctorId;


        // An empty dropdown caption is saved as the text of 0.1 rather than as an empty string;
        // each of the four vision fields below is handled the same way.
        if (clinicInfoEditDialogView.redress_sight_lefteyeText.captionText.text == "")
        {
            clinicInfo.redress_sight_lefteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.redress_sight_lefteye = clinicInfoEditDialogView.redress_sight_lefteyeText.captionText.text;
        }
        if (clinicInfoEditDialogView.redress_sight_righteyeText.captionText.text == "")
        {
            clinicInfo.redress_sight_righteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.redress_sight_righteye = clinicInfoEditDialogView.redress_sight_righteyeText.captionText.text;
        }

        if (clinicInfoEditDialogView.ucva__lefteyeText.captionText.text == "")
        {
            clinicInfo.ucva_lefteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.ucva_lefteye = clinicInfoEditDialogView.ucva__lefteyeText.captionText.text;
        }
        if (clinicInfoEditDialogView.ucva_righteyeText.captionText.text == "")
        {
            clinicInfo.ucva_righteye = 0.1.ToString();
        }
        else
        {
            clinicInfo.ucva_righteye = clinicInfoEditDialogView.ucva_righteyeText.captionText.text;
        }
        // Both eyes' refraction fields are validated before any of them is stored: empty fields
        // pass, non-numeric text fails, and values above the limit fail (999 for the first field,
        // 999.99 for DS and DC). For example, "1000" in the first field is rejected.
        if (!IsWithinLimit(clinicInfoEditDialogView.lquguangText.text, 999) || !IsWithinLimit(clinicInfoEditDialogView.lDsText.text, 999.99f) || !IsWithinLimit(clinicInfoEditDialogView.lDcText.text, 999.99f)
             || !IsWithinLimit(clinicInfoEditDialogView.rquguangText.text, 999) || !IsWithinLimit(clinicInfoEditDialogView.rDsText.text, 999.99f) || !IsWithinLimit(clinicInfoEditDialogView.rDcText.text, 999.99f))
        {
            Alert.Instance.ShowWarn("请正确填写屈光状态！");
            return;
        }

        // Negative values are stored rounded to two decimals, e.g. "-1.256" as "-1.26"; positive
        // and empty text is stored exactly as typed.
        clinicInfo.lquguang = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.lquguangText.text);
        clinicInfo.lDs = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.lDsText.text);
        clinicInfo.lDc = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.lDcText.text);

        clinicInfo.rquguang = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.rquguangText.text);
        clinicInfo.rDs = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.rDsText.text);
        clinicInfo.rDc = clinicInfoEditDialogView.GetRefractiveStatus(clinicInfoEditDialogView.rDcText.text);

        // Eye position code: 0 normal, 1 inner, 2 outer, and 3 when none of the toggles is on;
        // UpdateClinicInfo decodes the same numbers.
        if (clinicInfoEditDialogView.lNormNormalToggle.isOn)
        {
            clinicInfo.lNorml = 0;
        }
        else if (clinicInfoEditDialogView.lNormStrabismusInnerToggle.isOn)
        {
            clinicInfo.lNorml = 1;
        }
        else if (clinicInfoEditDialogView.lNormStrabismusOuterToggle.isOn)
        {
            clinicInfo.lNorml = 2;
        }
        else
        {
            clinicInfo.lNorml = 3;
        }

        if (clinicInfoEditDialogView.rNormNormalToggle.isOn)
        {
            clinicInfo.rNorml = 0;
        }
        else if (clinicInfoEditDialogView.rNormStrabismusInnerToggle.isOn)
        {
            clinicInfo.rNorml = 1;
        }
        else if (clinicInfoEditDialogView.rNormStrabismusOuterToggle.isOn)
        {
            clinicInfo.rNorml = 2;
        }
        else
        {
            clinicInfo.rNorml = 3;
        }

        // Nystagmus is 1 for yes and 0 for no; when neither toggle is on, the field keeps the
        // value a new ClinicInfo starts with.
        if (clinicInfoEditDialogView.nystagmusYes_Toggle.isOn)
        {
            clinicInfo.nystagmus = 1;
        }
        else if (clinicInfoEditDialogView.nystagmusNo_Toggle.isOn)
        {
            clinicInfo.nystagmus = 0;
        }

        // Reasons are appended in the fixed order 1, 2, 3, 4, where 3 is form deprivation and 4 is
        // anisometropia, so Ametropia plus FormDeprivation gives "1,3".
        string reason = "";
        if (clinicInfoEditDialogView.reasonAmetropiaToggle.isOn)
        {
            reason += "1";
        }
        if (clinicInfoEditDialogView.reasonStrabismusAmblyopiaToggle.isOn)
        {
            reason += ",2";
        }
        if (clinicInfoEditDialogView.reasonFormDeprivationAmblyopiaToggle.isOn)
        {
            reason += ",3";
        }
        if (clinicInfoEditDialogView.reasonAnisometropiaToggle.isOn)
        {
            reason += ",4";
        }
        // Only the first code is appended without a comma, so when Ametropia is off the string
        // starts with one; e.g. ",2,4" is trimmed to "2,4". With no reasons the result is "".
        clinicInfo.resion = reason.TrimStart(',');

        // Eye type code: 0 right, 1 left, 2 both, 3 none; when several toggles are on, the first
        // match in this order wins.
        if (clinicInfoEditDialogView.ametropiaOfRightEyeToggle.isOn)
        {
            clinicInfo.eyetypeid = 0;
        }
        else if (clinicInfoEditDialogView.ametropiaOfLeftEyeToggle.isOn)
        {
            clinicInfo.eyetypeid = 1;
        }
        else if (clinicInfoEditDialogView.ametropiaOfBinoculusToggle.isOn)
        {
            clinicInfo.eyetypeid = 2;
        }
        else
        {
            clinicInfo.eyetypeid = 3;
        }

        // The loading indicator is shown before the model call; the same clinicInfo object is then
        // passed straight to ClinicContentController to refresh its view.
        GlobalController.Instance.ShowLoading("");
        clinicInfoEditDialogModel.AlterClinicInfo(clinicInfo);
        ClinicContentController.Instance.UpdateViewFromModel(clinicInfo);
    }
    
    public void OnEnable()
    {
        // The dialog is refilled from stored data each time it becomes active, so unsaved edits
        // from an earlier opening are replaced.
        UpdateClinicInfo();
    }

    /// <summary>
    /// 从本地获取诊疗信息，并显示
    /// </summary>
    private void UpdateClinicInfo()
    {
        // When ClinicContentController has no ClinicInfo, nothing is loaded and the controls keep
        // whatever state they had.
        if (ClinicContentController.Instance.ClinicInfo != null)
        {
            clinicInfoEditDialogView.hospitalNameText.text = GlobalController.Instance.UserProfile.szHospital;
            // 由于Dropdown实际值是自1始，但DoctorList是自0始的
            // 当医生在下拉列表中的Id为0时，表示还未配置医生。
            int index = GetDoctorIndexByName(HomeController.Instance.GetDoctorNameByDoctorId(ClinicContentController.Instance.ClinicInfo.doctorid));
            if (index != -1)
            {
                clinicInfoEditDialogView.doctorDropdown.value = index;
            }
            // The doctor dropdown is locked whenever stored info exists, so an existing record
            // keeps its doctor when saved.
            clinicInfoEditDialogView.doctorDropdown.interactable = false;

            // float.Parse throws on an empty or non-numeric vision string, and it uses the current
            // culture, unlike the view helpers.
            index = GetIndexByVision(float.Parse(ClinicContentController.Instance.ClinicInfo.redress_sight_lefteye));
            clinicInfoEditDialogView.redress_sight_lefteyeText.value = index;

            index = GetIndexByVision(float.Parse(ClinicContentController.Instance.ClinicInfo.redress_sight_righteye));
            clinicInfoEditDialogView.redress_sight_righteyeText.value = index;

            index = GetIndexByVision(float.Parse(ClinicContentController.Instance.ClinicInfo.ucva_lefteye));
            clinicInfoEditDialogView.ucva__lefteyeText.value = index;

            index = GetIndexByVision(float.Parse(ClinicContentController.Instance.ClinicInfo.ucva_righteye));
            clinicInfoEditDialogView.ucva_righteyeText.value = index;

            // The first refraction value is shown floored to a whole number, while DS and DC get a
            // sign and two decimals, e.g. "-0.5" is shown as "-0.50".
            clinicInfoEditDialogView.lquguangText.text = clinicInfoEditDialogView.FormatRefractive(ClinicContentController.Instance.ClinicInfo.lquguang);
            clinicInfoEditDialogView.lDsText.text = clinicInfoEditDialogView.FormatRefractiveStatus(ClinicContentController.Instance.ClinicInfo.lDs);
            clinicInfoEditDialogView.lDcText.text = clinicInfoEditDialogView.FormatRefractiveStatus(ClinicContentController.Instance.ClinicInfo.lDc);

            clinicInfoEditDialogView.rquguangText.text = clinicInfoEditDialogView.FormatRefractive(ClinicContentController.Instance.ClinicInfo.rquguang);
            clinicInfoEditDialogView.rDsText.text = clinicInfoEditDialogView.FormatRefractiveStatus(ClinicContentController.Instance.ClinicInfo.rDs);
            clinicInfoEditDialogView.rDcText.text = clinicInfoEditDialogView.FormatRefractiveStatus(ClinicContentController.Instance.ClinicInfo.rDc);

            // Codes 0 to 2 turn on one toggle and code 3 turns all three off; any other code
            // leaves the toggles as they were.
            switch (ClinicContentController.Instance.ClinicInfo.lNorml)
            {
                case 0:
                    clinicInfoEditDialogView.lNormNormalToggle.isOn = true;
                    break;
                case 1:
                    clinicInfoEditDialogView.lNormStrabismusInnerToggle.isOn = true;
                    break;
                case 2:
                    clinicInfoEditDialogView.lNormStrabismusOuterToggle.isOn = true;
                    break;
                case 3:
                    clinicInfoEditDialogView.lNormNormalToggle.isOn = false;
                    clinicInfoEditDialogView.lNormStrabismusInnerToggle.isOn = false;
                    clinicInfoEditDialogView.lNormStrabismusOuterToggle.isOn = false;
                    break;
            }

            switch (ClinicContentController.Instance.ClinicInfo.rNorml)
            {
                case 0:
                    clinicInfoEditDialogView.rNormNormalToggle.isOn = true;
                    break;
                case 1:
                    clinicInfoEditDialogView.rNormStrabismusInnerToggle.isOn = true;
                    break;
                case 2:
                    clinicInfoEditDialogView.rNormStrabismusOuterToggle.isOn = true;
                    break;
                case 3:
                    clinicInfoEditDialogView.rNormNormalToggle.isOn = false;
                    clinicInfoEditDialogView.rNormStrabismusInnerToggle.isOn = false;
                    clinicInfoEditDialogView.rNormStrabismusOuterToggle.isOn = false;
                    break;
            }

            // Nystagmus is read from GlobalController.Instance.ClinicInfo, not from
            // ClinicContentController, so that object must also be non-null here; any code other
            // than 0 or 1 clears both toggles.
            switch (GlobalController.Instance.ClinicInfo.nystagmus)
            {
                case 0:
                    clinicInfoEditDialogView.nystagmusNo_Toggle.isOn = true;
                    break;
                case 1:
                    clinicInfoEditDialogView.nystagmusYes_Toggle.isOn = true;
                    break;
                default:
                    clinicInfoEditDialogView.nystagmusYes_Toggle.isOn = false;
                    clinicInfoEditDialogView.nystagmusNo_Toggle.isOn = false;
                    break;
            }

            // All four reason toggles are cleared before the stored list is applied, so reasons
            // that are no longer stored do not stay on.
            var resionArr = ClinicContentController.Instance.ClinicInfo.resion.Split(',');
            clinicInfoEditDialogView.reasonAmetropiaToggle.isOn = false;
            clinicInfoEditDialogView.reasonStrabismusAmblyopiaToggle.isOn = false;
            clinicInfoEditDialogView.reasonAnisometropiaToggle.isOn = false;
            clinicInfoEditDialogView.reasonFormDeprivationAmblyopiaToggle.isOn = false;
            for (int i = 0; i < resionArr.Length; i++)
            {
                // Empty tokens are skipped, which covers the empty reason string ("" splits to one
                // empty token); any other non-integer token makes int.Parse throw.
                if (resionArr[i] != null && resionArr[i] != "")
                {
                    int number = int.Parse(resionArr[i]);
                    if (!float.IsNaN(number))
                    {
                        // Tokens are matched against AmblyopiaReason's integer values; OnSave
                        // writes 1 to 4, so the enum must use that numbering for saved reasons to
                        // show again.
                        if (number == (int)AmblyopiaReason.Ametropia)
                        {
                            clinicInfoEditDialogView.reasonAmetropiaToggle.isOn = true;
                        }
                        if (number == (int)AmblyopiaReason.Strabismus)
                        {
                            clinicInfoEditDialogView.reasonStrabismusAmblyopiaToggle.isOn = true;
                        }
                        if (number == (int)AmblyopiaReason.FormDeprivation)
                        {
                            clinicInfoEditDialogView.reasonFormDeprivationAmblyopiaToggle.isOn = true;
                        }
                        if (number == (int)AmblyopiaReason.Anisometropia)
                        {
                            clinicInfoEditDialogView.reasonAnisometropiaToggle.isOn = true;
                        }
                    }

                }
            }

            // The same encoding as in OnSave: 0 right, 1 left, 2 both, 3 clears all three toggles.
            switch (ClinicContentController.Instance.ClinicInfo.eyetypeid)
            {
                case 0:
                    clinicInfoEditDialogView.ametropiaOfRightEyeToggle.isOn = true;
                    break;
                case 1:
                    clinicInfoEditDialogView.ametropiaOfLeftEyeToggle.isOn = true;
                    break;
                case 2:
                    clinicInfoEditDialogView.ametropiaOfBinoculusToggle.isOn = true;
                    break;
                case 3:
                    clinicInfoEditDialogView.ametropiaOfRightEyeToggle.isOn = false;
                    clinicInfoEditDialogView.ametropiaOfLeftEyeToggle.isOn = false;
                    clinicInfoEditDialogView.ametropiaOfBinoculusToggle.isOn = false;
                    break;
            }
        }
    }

    /// <summary>
    /// 获取视力的索引。
    /// </summary>
    /// <param name="vision">视力的数值。</param>
    /// <returns>下拉框从0起始的实际索引。</returns>
    private int GetIndexByVision(float vision)
    {
        // Maps 18 fixed vision values to dropdown indexes 0 to 17 (0.01, 0.05, 0.1, 0.12, 0.15,
        // 0.2, 0.25, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0, 1.2, 1.5, 2.0) by narrowing the range
        // first. For example, 0.6 is above 0.4, at most 0.8 and at most 0.6, so it matches 0.6 and
        // returns 10.
        if (vision <= 0.4f)
        {
            if (vision <= 0.12f)
            {
                if (vision <= 0.05f)
                {
                    // Matching uses exact float equality; a parsed "0.05" equals 0.05f because
                    // both round to the same float, but 0.35 matches nothing.
                    if (0.01f == vision)
                    {
                        return 0;
                    }
                    else if (0.05f == vision)
                    {
                        return 1;
                    }
                }
                else
                {
                    if (0.1f == vision)
                    {
                        return 2;
                    }
                    else if (0.12f == vision)
                    {
                        return 3;
                    }
                }
            }
            else
            {
                if (vision <= 0.2f)
                {
                    if (0.15f == vision)
                    {
                        return 4;
                    }
                    else if (0.2f == vision)
                    {
                        return 5;
                    }
                }
                else
                {
                    if (0.25f == vision)
                    {
                        return 6;
                    }
                    else if (0.3f == vision)
                    {
                        return 7;
                    }
                    else if (0.4f == vision)
                    {
                        return 8;
                    }
                }
            }
        }
        else
        {
            if (vision <= 0.8f)
            {
                if (vision <= 0.6f)
                {
                    if (0.5f == vision)
                    {
                        return 9;
                    }
                    else if (0.6f == vision)
                    {
                        return 10;
                    }
                }
                else
                {
                    if (0.7f == vision)
                    {
                        return 11;
                    }
                    else if (0.8f == vision)
                    {
                        return 12;
                    }
                }
            }
            else
            {
                if (vision <= 1f)
                {
                    if (0.9f == vision)
                    {
                        return 13;
                    }
                    else if (1f == vision)
                    {
                        return 14;
                    }
                }
                else
                {
                    if (1.2f == vision)
                    {
                        return 15;
                    }
                    else if (1.5f == vision)
                    {
                        return 16;
                    }
                    else
                    {
                        if (vision == 2.0f)
                        {
                            return 17;
                        }
                    }
                }
            }
        }
        // Values not in the list, e.g. 0.35 or 3.0, fall through to index 0, the same index as
        // 0.01.
        return 0;
    }


    /// <summary>
    ///  获取索引
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetDoctorIndexByName(string name)
    {
        // Linear search; with duplicate names the first match wins. The result is the list
        // position plus 1, to match the dropdown values, where 0 is the "no doctor" slot.
        for (int i = 0; i < this.doctorList.Count; i++)
        {
            if (this.doctorList[i] == name)
            {
                return i + 1;
            }
        }
        // -1 means no match, which includes a null name; the caller then leaves the dropdown
        // untouched.
        return -1;
    }
    /// <summary>
    /// 初始化输入框按下按钮时的处理
    /// </summary>
    private void InitButtonClick()
    {
        // Handlers are added to the view's buttons; see InitWithView for how repeated binding
        // behaves.
        clinicInfoEditDialogView.closeButton.onClick.AddListener(OnClose);
        clinicInfoEditDialogView.saveButton.onClick.AddListener(OnSave);
    }

    /// <summary>
    /// 初始化医生列表
    /// </summary>
    private void InitDoctorDropdownList()
    {
        // Both collections are cleared first, so rebuilding never adds duplicate keys to the
        // mapping.
        doctorList.Clear();
        doctorDropdownMapping.Clear();
        if (HomeController.Instance.Doctors.Count > 0)
        {
            for (int i = 0; i < HomeController.Instance.Doctors.Count; i++)
            {
                doctorList.Add(HomeController.Instance.Doctors[i].szname);
                // Doctors A (id 7) and B (id 9) give doctorList [A, B] and mapping {1: 7, 2: 9},
                // which matches dropdown values 1 and 2.
                doctorDropdownMapping.Add(i + 1, HomeController.Instance.Doctors[i].doctorid);
            }
            clinicInfoEditDialogView.doctorDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(doctorList);
            clinicInfoEditDialogView.doctorDropdown.GetComponent<CityEvent>().ResetText();
            // Starts on the "no doctor" slot, so OnSave warns until a doctor is picked; if there
            // are no doctors, the dropdown is not touched at all.
            clinicInfoEditDialogView.doctorDropdown.value = 0;
        }
    }

    /// <summary>
    /// 判断str是否大于limit（不是数字时同样返回false）
    /// </summary>
    /// <param name="str"></param>
    /// <param name="limit"></param>
    /// <returns></returns>
    private bool IsWithinLimit(string str, float limit)
    {

        // Returns false only for non-blank text that either fails to parse or is above the limit;
        // blank text and any negative number pass, e.g. "-5000" passes with a limit of 999. A null
        // str makes Trim throw.
        if ((!string.IsNullOrEmpty(str.Trim()) && (!float.TryParse(str, out float value) || value > limit)))
            return false;
        return true;
    }

    /// <summary>
    /// Makes a shallow copy through reflection: a new instance of the same runtime type, with each
    /// writable public property copied over. Fields are not copied, and reference-typed values end
    /// up shared between the two objects.
    /// </summary>
    private object Clone(object sampleObject)
    {
        Type type = sampleObject.GetType();
        PropertyInfo[] properties = type.GetProperties();
        // new出type类型的对象，并通过指定的绑定属性调用指定成员，提供相应的参数列表。  
        object copyObject = type.InvokeMember("", BindingFlags.CreateInstance, null, sampleObject, null);
        // Read-only properties are skipped, so any value set only through the constructor keeps
        // the new instance's default.
        foreach (PropertyInfo property in properties)
        {
            if (property.CanWrite)
            {
                // 返回具有给定参数的指定对象上此属性的值  
                object copyValue = property.GetValue(sampleObject, null);
                // 为具有给定参数的指定对象上的属性赋值  
                property.SetValue(copyObject, copyValue, null);
            }
        }
        return copyObject;
    }
}
