/*
 * Drives a profile editing dialog: it fills the birth date, province and city dropdowns and an
 * avatar grid, loads the current user's profile into them, checks the input and submits an edited
 * UserInfo. InitWithView must run first, because it binds the view, wires the listeners and builds
 * the lists that UpdatePersonalInfo (reached through OnEnable) relies on. A dropdown value of 0 is
 * treated as nothing chosen, so list entry i sits at value i+1, and every index lookup uses an
 * offset of 1. Changing the year, month or province rebuilds the dependent day or city list
 * through value-changed listeners. OnSave sends the new record through the model and NetHelper,
 * and UpdateInfo copies that same record into the global profile.
 */
using Scripts.Entity;
using UnityEngine;
using Scripts.Home.UserProfile;
using DG.Tweening;
using System.Collections.Generic;
using XCharts;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;
using Scripts.NetWork;
using Newtonsoft.Json;
using UnityEngine.Events;
using System.Reflection;
using ILRuntime.Reflection;

public class PersonalInfoEditDialogController {
    /// <summary>
    /// PersonalInfoEdit Controller单例
    /// </summary>
    private static readonly PersonalInfoEditDialogController singleInstance = new PersonalInfoEditDialogController();

    /// <summary>
    /// PersonalInfoEdit Controller单例属性
    /// </summary>
    public static PersonalInfoEditDialogController Instance { get { return singleInstance; } }

    /// <summary>
    /// Private, so the static readonly field holds the only instance, created when the type is
    /// first initialized.
    /// </summary>
    private PersonalInfoEditDialogController() { }

    /// <summary>
    /// 关联视图UI
    /// </summary>
    private PersonalInfoEditDialogView personalInfoEditDialogView;

    /// <summary>
    /// Model
    /// </summary>
    private PersonalInfoEditDialogModel personalInfoEditDialogModel;

    /// <summary>
    /// 订制表格
    /// </summary>
    private string cityJson;
    /// <summary>
    /// Json.NET fills these classes by property name, so the resource must be shaped as CityAll →
    /// province/province_id/city → name/city_id/county.
    /// </summary>
    [Serializable]
    public class CityItem
    {

        /// <summary>
        /// 地区名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 地区id
        /// </summary>
        public string city_id { get; set; }
        /// <summary>
        /// 下级地区列表
        /// </summary>
        public List<string> county { get; set; }

    }
    [Serializable]
    public class ProvinceItem
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 下级地区列表
        /// </summary>
        public List<CityItem> city { get; set; }
        public string province_id { get; set; }

    }
    /// <summary>
    /// Top-level JSON object; CityAll keeps the file's province order, which the province dropdown
    /// indexes rely on.
    /// </summary>
    [Serializable]
    public class Root
    {
        public List<ProvinceItem> CityAll { get; set; }
    }

    
    /// <summary>
    /// 省列表
    /// </summary>
    private List<string> provinceList;

    /// <summary>
    /// 城市列表
    /// </summary>
    private List<string> cityList;

    /// <summary>
    /// 年份列表
    /// </summary>
    private List<string> yearList;

    /// <summary>
    /// 月份列表
    /// </summary>
    private List<string> monthList;

    /// <summary>
    /// 日子列表
    /// </summary>
    private List<string> dayList;

    /// <summary>
    /// 新建编辑或新建时头像的ID
    /// </summary>
    private uint faceid;

    /// <summary>
    /// 提交的用户信息
    /// </summary>
    private UserInfo submitUserInfo;

    public void InitWithView(BaseView view) {
        personalInfoEditDialogView = view as PersonalInfoEditDialogView;
        // Runs after the view is assigned, since every listener is attached to controls on that
        // view.
        InitButtonClick();
        personalInfoEditDialogModel = PersonalInfoEditDialogModel.Instance;
        personalInfoEditDialogModel.Init();

        provinceList = new List<string>();
        cityList = new List<string>();
        yearList = new List<string>();
        monthList = new List<string>();
        dayList = new List<string>();

        // Reversed, so the newest year comes first and 1950 comes last, e.g. "2024", "2023", …,
        // "1950" when the current year is 2024.
        FillListWithStartAndEnd(yearList, 1950, DateTime.Now.Year,true);
        FillListWithStartAndEnd(monthList, 1, 12);
        personalInfoEditDialogView.yearDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(yearList);
        personalInfoEditDialogView.monthDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(monthList);
        personalInfoEditDialogView.yearDropdown.GetComponent<CityEvent>().ResetText();
        personalInfoEditDialogView.monthDropdown.GetComponent<CityEvent>().ResetText();
        
        // If the resource is missing, cityJson stays null, the province list stays empty and Load
        // is not called here.
        TextAsset textasset = Resources.Load("Text/ChinaCity") as TextAsset;
        //判断是否已存在配置文件
        if (textasset != null)
        {
            cityJson = textasset.text;
            Root root = JsonConvert.DeserializeObject<Root>(cityJson);
            // Provinces are added in the same order as root.CityAll, so province dropdown value v
            // maps to CityAll[v - 1] in Load.
            foreach (PersonalInfoEditDialogController.ProvinceItem temp in root.CityAll)
            {
                provinceList.Add(temp.province);                //加载省份
            }

            // Called here with whatever province value the dropdown holds; at value 0 it leaves
            // the city list empty.
            Load();                                             //载入省份的下级菜单
        }

        LoadAllAvatar(personalInfoEditDialogView.allAvatar,true);
        ChangeAvatar();
        // Builds the day list for the month currently selected in the dropdown.
        LoadBirthdayChecker();
        personalInfoEditDialogView.SetHospitalAccount(GlobalController.Instance.UserProfile.is_inhospital==1);
    }

    /// <summary>
    /// 信息更新
    /// </summary>
    public void UpdatePersonalInfo() {
        // When there is no loaded user, the controls keep their current contents.
        if (PersonalInfoController.Instance.userInfo != null)
        {
            faceid = PersonalInfoController.Instance.userInfo.faceid;
            // faceid is used as a child index into allAvatar, matching the sibling index that the
            // avatar buttons store in LoadAllAvatar.
            personalInfoEditDialogView.avatar.GetComponent<Image>().sprite = personalInfoEditDialogView.allAvatar.GetChild((int)PersonalInfoController.Instance.userInfo.faceid).GetComponent<Image>().sprite;
            DateTime BirthdayTime = Convert.ToDateTime(PersonalInfoController.Instance.userInfo.szBirthdayDate);//生日
            personalInfoEditDialogView.userNameInput.text = PersonalInfoController.Instance.userInfo.szName;//用户名
            if (PersonalInfoController.Instance.userInfo.szSex== "0")
            {
                personalInfoEditDialogView.maleToggle.isOn = true;//性别
            }
            else
            {
                personalInfoEditDialogView.femaleToggle.isOn = true;
            }
            // Setting a dropdown value raises its onValueChanged listener, so year and month are
            // set first to rebuild the day list, and the day is set last. For 2000-02-29, the
            // month change leaves 29 days, and "29" is at index 28, which gives value 29.
            personalInfoEditDialogView.yearDropdown.value = GetIndexFromListWithValue(yearList, BirthdayTime.Year.ToString(), 1);//年
            personalInfoEditDialogView.monthDropdown.value = GetIndexFromListWithValue(monthList, BirthdayTime.Month.ToString(), 1);//月
            personalInfoEditDialogView.dayDropdown.value = GetIndexFromListWithValue(dayList, BirthdayTime.Day.ToString(), 1);//日

            personalInfoEditDialogView.telephoneInput.text = PersonalInfoController.Instance.userInfo.szMobile;//电话
            // This raises ResetLoadRegion, which rebuilds cityList for the province and resets the
            // city to 0 before the city is chosen below.
            personalInfoEditDialogView.provinceDropdown.value = GetIndexFromListWithValue(provinceList, PersonalInfoController.Instance.userInfo.szPriove, 1);//省
            personalInfoEditDialogView.MyAddressInputField.text = PersonalInfoController.Instance.userInfo.szAddress;
            // With a single city, that city is chosen without comparing it to the stored city
            // name.
            if (cityList.Count == 1) {
                personalInfoEditDialogView.cityDropdown.value = 1;
            } else
            {
                personalInfoEditDialogView.cityDropdown.value = GetIndexFromListWithValue(cityList, PersonalInfoController.Instance.userInfo.szCity, 1);//市
            }

            personalInfoEditDialogView.SetHospitalAccount(GlobalController.Instance.UserProfile.is_inhospital == 1);
        }
    }

    /// <summary>
    /// 更新并返回
    /// </summary>
    public void UpdateInfo() {
        // submitUserInfo is only created in OnSave, so this must follow a save; the profile then
        // holds the values that were sent.
        GlobalController.Instance.UserProfile.szName = submitUserInfo.szName;
        GlobalController.Instance.UserProfile.faceid = submitUserInfo.faceid;
        GlobalController.Instance.UserProfile.szBirthdayDate = submitUserInfo.szBirthdayDate;
        GlobalController.Instance.UserProfile.szSex = submitUserInfo.szSex;
        GlobalController.Instance.UserProfile.szMobile = submitUserInfo.szMobile;
        GlobalController.Instance.UserProfile.szPriove = submitUserInfo.szPriove;
        GlobalController.Instance.UserProfile.szCity = submitUserInfo.szCity;
        GlobalController.Instance.UserProfile.szAddress = submitUserInfo.szAddress;
    }

    /// <summary>
    /// 按钮数据绑定（n个按钮绑定n个方法）
    /// </summary>
    public void OnClose() {
        GlobalController.Instance.OnClickButton();
        personalInfoEditDialogView.Hide();
    }

    public void OnSave() {
        GlobalController.Instance.OnClickButton();
        Debug.Log("修改信息！");
        // Checks run in on-screen order, and the first failure shows its warning and stops the
        // save.
        if (personalInfoEditDialogView.userNameInput.text.Trim() == "") {
            Alert.Instance.ShowWarn("请输入姓名！");
            return;
        }
        if (personalInfoEditDialogView.yearDropdown.value==0) {
            Alert.Instance.ShowWarn("请选择出生日期-年！");
            return;
        }
        if (personalInfoEditDialogView.monthDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择出生日期-月！");
            return;
        }
        if (personalInfoEditDialogView.dayDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择出生日期-日！");
            return;
        }

        if (personalInfoEditDialogView.telephoneInput.text =="") {
            Alert.Instance.ShowWarn("请输入电话号码！");
            return;
        }
        // Requires exactly 11 digits; Match.Length is 0 when there is no match.
        // OnPhoneValueChanged also keeps the first character at '1'.
        Match matched = Regex.Match(personalInfoEditDialogView.telephoneInput.text, "^\\d{11}$");
        if (matched.Length == 0) {
            Alert.Instance.ShowWarn("请输入正确的电话号码！");
            return;
        }
        if (personalInfoEditDialogView.provinceDropdown.value==0) {
            Alert.Instance.ShowWarn("请选择省份！");
            return;
        }
        if (personalInfoEditDialogView.cityDropdown.value== 0) {
            Alert.Instance.ShowWarn("请选择城市！");
            return;
        }


        // A new record is built each save; ids and the counters at the end come from the loaded
        // userInfo and are not edited here.
        submitUserInfo = new UserInfo();
        submitUserInfo.faceid = faceid;
        submitUserInfo.userid = PersonalInfoController.Instance.userInfo.userid;
        submitUserInfo.doctorid = PersonalInfoController.Instance.userInfo.doctorid;
        submitUserInfo.szName = personalInfoEditDialogView.userNameInput.text.Trim();
        submitUserInfo.szMobile = personalInfoEditDialogView.telephoneInput.text;
        // "0" means male and "1" female, the same mapping UpdatePersonalInfo reads.
        submitUserInfo.szSex = personalInfoEditDialogView.maleToggle.isOn ? "0" : "1";
        // Province and city are sent as the visible caption text, not as ids.
        submitUserInfo.szPriove = personalInfoEditDialogView.provinceDropdown.captionText.text;
        submitUserInfo.szCity = personalInfoEditDialogView.cityDropdown.captionText.text;
        submitUserInfo.szAddress = personalInfoEditDialogView.MyAddressInputField.text;
        // Builds yyyy-MM-dd from the captions; for example year "1990", month "3" and day "7" give
        // "1990-03-07".
        submitUserInfo.szBirthdayDate = personalInfoEditDialogView.yearDropdown.captionText.text + "-" + personalInfoEditDialogView.monthDropdown.captionText.text.PadLeft(2, '0') + "-" + personalInfoEditDialogView.dayDropdown.captionText.text.PadLeft(2, '0');
        submitUserInfo.over_count = PersonalInfoController.Instance.userInfo.over_count;
        submitUserInfo.has_recharge = PersonalInfoController.Instance.userInfo.has_recharge;
        submitUserInfo.has_consume = PersonalInfoController.Instance.userInfo.has_consume;
        submitUserInfo.gift_count = PersonalInfoController.Instance.userInfo.gift_count;
        
        // The loading indicator is shown before the model is updated and the request is sent.
        GlobalController.Instance.ShowLoading("");
        personalInfoEditDialogModel.AlterUserInfo(submitUserInfo);
        NetHelper.Instance.SendUserInfo();
    }

    public void OnEnable()
    {
        UpdatePersonalInfo();
    }


    public void OnClickDropdown(BaseEventData bed)
    {
        GlobalController.Instance.OnClickButton();
        // Moving the object to the last sibling makes Unity UI draw it above its siblings, so an
        // opened list is not hidden behind neighbouring controls.
        bed.selectedObject.transform.SetAsLastSibling();
    }


    private void OnPhoneValueChanged(string inputString)
    {
        // Any text whose first character is not '1' is cleared, so the field can only hold numbers
        // that start with 1.
        Match matched = Regex.Match(inputString, "^1.*");
        if (matched.Length == 0)
        {
            personalInfoEditDialogView.telephoneInput.text = "";
        }
    }

    private void InitButtonClick() {
        personalInfoEditDialogView.closeButton.onClick.AddListener(OnClose);
        personalInfoEditDialogView.saveButton.onClick.AddListener(OnSave);
        personalInfoEditDialogView.provinceDropdown.onValueChanged.AddListener(ResetLoadRegion);
        personalInfoEditDialogView.monthDropdown.onValueChanged.AddListener(ResetLoadDateCheck);
        // LoadBirthdayChecker always resets the day to 1, so the old day index is saved first and
        // restored afterwards, clamped to the new length.
        personalInfoEditDialogView.yearDropdown.onValueChanged.AddListener((index) =>
        {
            int day = personalInfoEditDialogView.dayDropdown.value;
            LoadBirthdayChecker();  //二月的天数随年份变，已选的日子仍有则保留
            // Example: Feb 29 in 2000 (value 29), then the year changes to 2001, which gives 28
            // days, so the value becomes min(29, 28) = 28.
            personalInfoEditDialogView.dayDropdown.value = Math.Min(day, dayList.Count);
        });
        personalInfoEditDialogView.telephoneInput.onValueChanged.AddListener(OnPhoneValueChanged);


        // One Entry instance is shared by every trigger below, so each of these controls reacts to
        // pointer-up through OnClickDropdown; each control needs an EventTrigger component already
        // present.
        EventTrigger.Entry entry = new EventTrigger.Entry();

        entry.eventID = EventTriggerType.PointerUp;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(OnClickDropdown);

        // The date dropdowns only get the pointer-up handler for in-hospital accounts.
        if (GlobalController.Instance.UserProfile.is_inhospital == 1)
        {
            personalInfoEditDialogView.yearDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
            personalInfoEditDialogView.monthDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
            personalInfoEditDialogView.dayDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
        }
        personalInfoEditDialogView.provinceDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
        personalInfoEditDialogView.cityDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
        personalInfoEditDialogView.femaleToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
        personalInfoEditDialogView.maleToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(entry);
    }

    public void LoadAllAvatar(Transform parent,bool addBtn)
    {
        // Sprites are loaded from the resource names "1" to "20", so the grid gets 20 children in
        // that order.
        for (int i=0;i<20;i++)
        {
            Sprite sprite = Resources.Load<Sprite>("Sprites/Common/HeadPortrait/" + (i+1));
            GameObject temp = new GameObject();
            temp.name = "headPortrait" + sprite.name;
            Image img = temp.AddComponent<Image>();
            img.sprite = sprite;
            temp.transform.SetParent(parent);
            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to 1.
            temp.transform.localScale = new Vector3(1, 1, 1);
            if (addBtn)
            {
                // sprite and temp are declared inside the loop, so each button's closure captures
                // its own avatar.
                temp.AddComponent<Button>().onClick.AddListener(() => {
                    personalInfoEditDialogView.avatar.GetComponent<Image>().sprite = sprite;
                    // faceid is the child's position under parent, the same index
                    // UpdatePersonalInfo uses with GetChild.
                    faceid = (uint)temp.transform.GetSiblingIndex();
                    // Hides the picker panel two levels above the avatar grid; ChangeAvatar
                    // toggles that same object.
                    personalInfoEditDialogView.allAvatar.parent.parent.gameObject.SetActive(false);
                });
            }
        }
    }

    private void ChangeAvatar()
    {
        personalInfoEditDialogView.avatar.onClick.AddListener(() => {
            // Each avatar click flips the picker panel between shown and hidden.
            personalInfoEditDialogView.allAvatar.parent.parent.gameObject.SetActive(!personalInfoEditDialogView.allAvatar.parent.parent.gameObject.activeSelf);
        });
    }

    /// <summary>
    /// 生日检查器
    /// </summary>
    public void LoadBirthdayChecker()
    {
        // When no month is chosen (value 0), dayCount stays 1, and FillListWithStartAndEnd adds
        // nothing when start equals end, so the day list is empty.
        int dayCount = 1;
        // Because of the offset of 1, the month value equals the month number, e.g. value 2 is
        // February.
        int monthIndex = personalInfoEditDialogView.monthDropdown.value;
        switch (monthIndex)
        {
            case 1: { dayCount = 31; break; }
            case 2:
                {
                    ushort year;
                    // The year comes from the caption text; if it cannot be parsed, year stays 0,
                    // which passes the % 400 test and gives 29 days.
                    ushort.TryParse(personalInfoEditDialogView.yearDropdown.captionText.text, out year);
                    // Gregorian leap rule: 2000 gives 29, 1900 gives 28 and 2024 gives 29.
                    if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
                    {
                        dayCount = 29;
                    }
                    else
                    {
                        dayCount = 28;
                    }
                    break;
                }
            case 3: { dayCount = 31; break; }
            case 4: { dayCount = 30; break; }
            case 5: { dayCount = 31; break; }
            case 6: { dayCount = 30; break; }
            case 7: { dayCount = 31; break; }
            case 8: { dayCount = 31; break; }
            case 9: { dayCount = 30; break; }
            case 10: { dayCount = 31; break; }
            case 11: { dayCount = 30; break; }
            case 12: { dayCount = 31; break; }
        }
        dayList.Clear();
        FillListWithStartAndEnd(dayList, 1, dayCount);
        personalInfoEditDialogView.dayDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(dayList);
        personalInfoEditDialogView.dayDropdown.GetComponent<CityEvent>().ResetText();
        // Always selects day 1; callers that want the earlier day must restore it afterwards, as
        // the year listener does.
        personalInfoEditDialogView.dayDropdown.value = 1;
    }

    /// <summary>
    /// Returns the first exact string match plus offset. Month "3" is at index 2, so it returns 3
    /// with offset 1. "03" would not match.
    /// </summary>
    public int GetIndexFromListWithValue(List<string> list, string value, int offset)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == value)
            {
                return i + offset;
            }
        }
        // When nothing matches, the result is -1, without the offset.
        return -1;
    }

    /// <summary>
    /// 从开始值到结束值填充列表（闭区间）
    /// </summary>
    /// <param name="list"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    public void FillListWithStartAndEnd(List<string> list,int start,int end,bool isReverse = false)
    {
        // The range is inclusive, but a range with start equal to end adds nothing.
        if (start >= end)
        {
            return;
        }
        if (!isReverse)
        {
            for (int i = start; i <= end; i++)
            {
                list.Add(i.ToString());
            }
            return;
        }
        // Reverse order walks from end down to start, so the largest value comes first.
        for (int i = end; i >= start; i--)
        {
            list.Add(i.ToString());
        }
    }

    /// <summary>
    /// Adapts the dropdown's int callback; the index is ignored because Load reads the dropdown
    /// value itself.
    /// </summary>
    public void ResetLoadRegion(int index)
    {
        Load();
    }

    /// <summary>
    /// Same adapter for the month dropdown; the day list is rebuilt for the new month.
    /// </summary>
    public void ResetLoadDateCheck(int index)
    {
        LoadBirthdayChecker();
    }

    public void Load(bool isInit=false)
    {
        cityList.Clear();
        // The stored JSON text is parsed again on every call, so this depends on InitWithView
        // having set cityJson.
        Root root = JsonConvert.DeserializeObject<Root>(cityJson);
        // Province value v means CityAll[v - 1], following the order in which provinceList was
        // filled.
        if (personalInfoEditDialogView.provinceDropdown.value != 0)
        {
            // The city is reset whenever the province changes, so a city from another province
            // cannot stay selected.
            personalInfoEditDialogView.cityDropdown.value = 0;
            foreach (PersonalInfoEditDialogController.CityItem temp in root.CityAll[personalInfoEditDialogView.provinceDropdown.value - 1].city)
            {
                cityList.Add(temp.name);                 //加载城市
            }
        }
        else
        {
            personalInfoEditDialogView.cityDropdown.value = 0;
        }

        // Both dropdowns get their options again from the refreshed lists, and their captions are
        // reset.
        personalInfoEditDialogView.provinceDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(provinceList);
        personalInfoEditDialogView.cityDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(cityList);
        personalInfoEditDialogView.provinceDropdown.GetComponent<CityEvent>().ResetText();
        personalInfoEditDialogView.cityDropdown.GetComponent<CityEvent>().ResetText();
    }
    /// <summary>
    /// 返回一个赋值对象
    /// </summary>
    /// <param name="sampleObject"></param>
    /// <returns></returns>
    public object Clone(object sampleObject)
    {
        // Makes a new object of the same runtime type and copies each public property into it.
        Type typeOfSampleObject = sampleObject.GetType();
        PropertyInfo[] srcProps = typeOfSampleObject.GetProperties();
        // BindingFlags.CreateInstance with an empty name calls the type's parameterless
        // constructor.
        object target = typeOfSampleObject.InvokeMember("", BindingFlags.CreateInstance, null, sampleObject, null);
        foreach (PropertyInfo property in srcProps)
        {
            // Read-only properties are skipped, and fields are not copied at all.
            if (property.CanWrite)
            {
                object value = property.GetValue(sampleObject, null);
                // Values are assigned as they are, so reference-type properties end up shared by
                // the source and the copy.
                property.SetValue(target, value, null);
            }
        }
        return target;
    }
}
