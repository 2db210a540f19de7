/*
 * Runs a personal-information form. One eagerly created controller wires the view's buttons,
 * dropdowns and inputs, fills the year, month, day, province and city choices, and validates the
 * form on save. InitWithView must be called once with the view before any other member, because
 * the other methods work through the stored view and lists. Provinces and cities come from a
 * ChinaCity JSON text resource deserialized into Root, ProvinceItem and CityItem. Choosing a
 * province reloads the cities, and changing the year or month rebuilds the days. A valid save
 * builds a UserInfo, closes this dialog and opens the clinic dialog; UpdateInfo later copies that
 * UserInfo into the global profile.
 */
using Amblyopia;
using libx;
using Newtonsoft.Json;
using Photon.Chat;
using Photon.Pun;
using Photon.Realtime;
using Scripts.Entity;
using Scripts.Home.UserProfile;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class InitPersonalInfoEditDialogController
{
    /// <summary>
    /// 饿汉式，单例实例一开始就已经初始化好了
    /// 由CLR保证多线程场景下单例唯一
    /// </summary>
    private static readonly InitPersonalInfoEditDialogController singleInstance = new InitPersonalInfoEditDialogController();

    /// <summary>
    /// 静态属性,_singleInstance实例获取入口
    /// </summary>
    public static InitPersonalInfoEditDialogController Instance
    {
        get
        {
            return singleInstance;
        }
    }

    /// <summary>
    /// These classes mirror the ChinaCity JSON. Root.CityAll holds provinces in file order, each
    /// with its cities, and both the province list and the city lookup in Load depend on that
    /// order.
    /// </summary>
    [Serializable]
    public class CityItem
    {
        public string name { get; set; }
        public string city_id { get; set; }
        public List<string> county { get; set; }
    }

    [Serializable]
    public class ProvinceItem
    {
        public string province { get; set; }
        public List<CityItem> city { get; set; }
        public string province_id { get; set; }
    }

    [Serializable]
    public class Root
    {
        public List<ProvinceItem> CityAll { get; set; }
    }

    private InitPersonalInfoEditDialogView initPersonalInfoEditDialogView;

    private InitPersonalInfoEditDialogModel initPersonalInfoEditDialogModel;

    /// <summary>
    /// OnSave is the only place that assigns this field, so UpdateInfo needs a prior successful
    /// save.
    /// </summary>
    public UserInfo userInfo;

    /// <summary>
    /// cityJson keeps the raw resource text and is parsed again on each Load. The lists hold the
    /// dropdown options and are created in InitWithView.
    /// </summary>
    private string cityJson;
    private List<string> provinceList, cityList, yearList, monthList, dayList;
    /// <summary>
    /// Holds the sibling index of the avatar picked in the picker; it stays 0 until a pick is made.
    /// </summary>
    private uint faceid;

    private InitPersonalInfoEditDialogController()
    {
    }

    public void InitWithView(BaseView view)
    {
        initPersonalInfoEditDialogView = view as InitPersonalInfoEditDialogView;

        InitButtonClick();

        initPersonalInfoEditDialogModel = InitPersonalInfoEditDialogModel.Instance;
        initPersonalInfoEditDialogModel.Init();

        provinceList = new List<string>();
        cityList = new List<string>();
        yearList = new List<string>();
        monthList = new List<string>();
        dayList = new List<string>();

        // Years run newest first, from the current year down to 1950. Months run upward from 1 to
        // 12.
        FillListWithStartAndEnd(yearList, 1950, DateTime.Now.Year, true);
        FillListWithStartAndEnd(monthList, 1, 12);

        initPersonalInfoEditDialogView.yearDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(yearList);
        initPersonalInfoEditDialogView.monthDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(monthList);

        initPersonalInfoEditDialogView.yearDropdown.GetComponent<CityEvent>().ResetText();
        initPersonalInfoEditDialogView.monthDropdown.GetComponent<CityEvent>().ResetText();

        //从Resources加载城市数据
        TextAsset cityAsset = Resources.Load("Text/ChinaCity") as TextAsset;
        //判断这个Asets对象是否存在
        if (cityAsset != null)
        {
            //获取cityAsset的文本保存到cityJson中
            cityJson = cityAsset.text;
            // Province names are added in CityAll order, so Load can map the province dropdown
            // value back with value minus one.
            foreach (var item in JsonConvert.DeserializeObject<Root>(cityJson).CityAll)
            {
                provinceList.Add(item.province);
            }
            // Load needs cityJson to be set; if the resource is missing, Load is not called here
            // and cityJson stays null.
            Load();
            
        }
        // The avatars must exist before ChangeAvatar runs, because it takes the first child's
        // sprite as the default picture.
        LoadAllAvatar(initPersonalInfoEditDialogView.allAvatar,true);
        ChangeAvatar();
        LoadBirthdayChecker();
        //is_inhospital为1时隐藏生日
        initPersonalInfoEditDialogView.mBirthdayText.gameObject.SetActive(GlobalController.Instance.UserProfile.is_inhospital != 1);
    }

    public void UpdatePersonalInfo()
    {
        // Resets the form each time the dialog is enabled: both text inputs are cleared and every
        // dropdown is set to index 0, the value OnSave rejects as not chosen.
        initPersonalInfoEditDialogView.userNameInput.text = "";
        initPersonalInfoEditDialogView.telephoneInput.text = "";
        initPersonalInfoEditDialogView.yearDropdown.value = 0;
        initPersonalInfoEditDialogView.monthDropdown.value = 0;
        initPersonalInfoEditDialogView.dayDropdown.value = 0;
        initPersonalInfoEditDialogView.provinceDropdown.value = 0;
        initPersonalInfoEditDialogView.cityDropdown.value = 0;
        initPersonalInfoEditDialogView.mBirthdayText.gameObject.SetActive(GlobalController.Instance.UserProfile.is_inhospital != 1);
    }

    public void UpdateInfo()
    {
        // Copies the fields that OnSave built into the shared profile; userInfo must already have
        // been set by a successful OnSave.
        GlobalController.Instance.UserProfile.szName = userInfo.szName;
        GlobalController.Instance.UserProfile.faceid = userInfo.faceid;
        GlobalController.Instance.UserProfile.szBirthdayDate = userInfo.szBirthdayDate;
        GlobalController.Instance.UserProfile.szSex = userInfo.szSex;
        GlobalController.Instance.UserProfile.szMobile = userInfo.szMobile;
        GlobalController.Instance.UserProfile.szPriove = userInfo.szPriove;
        GlobalController.Instance.UserProfile.szCity = userInfo.szCity;
        GlobalController.Instance.UserProfile.szAddress = userInfo.szAddress;
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();

        initPersonalInfoEditDialogView.Hide();

        initPersonalInfoEditDialogModel.UnRegisterCallBack();
    }

    public void OnSave()
    {
        GlobalController.Instance.OnClickButton();
        Debug.Log("修改信息！");
        // The checks run in form order and stop at the first failure, so each save attempt shows
        // at most one warning. Index 0 in any dropdown counts as nothing chosen.
        if (initPersonalInfoEditDialogView.userNameInput.text.Trim() == "")
        {
            Alert.Instance.ShowWarn("请输入姓名！");
            return;
        }
        if (initPersonalInfoEditDialogView.yearDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择出生日期-年！");
            return;
        }
        if (initPersonalInfoEditDialogView.monthDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择出生日期-月！");
            return;
        }       
        if (initPersonalInfoEditDialogView.dayDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择出生日期-日！");
            return;
        }
        if (initPersonalInfoEditDialogView.telephoneInput.text == "")
        {
            Alert.Instance.ShowWarn("请输入电话号码！");
            return;
        }
        // The number must be exactly 11 digits, and OnPhoneValueChanged also forces it to start
        // with 1. Example: 13812345678 passes, while the 10-digit 1381234567 fails.
        if (Regex.Match(initPersonalInfoEditDialogView.telephoneInput.text, @"^\d{11}$").Length == 0)
        {
            Alert.Instance.ShowWarn("请输入正确的电话号码！");
            return;
        }
        if (initPersonalInfoEditDialogView.provinceDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择省份！");
            return;
        } 
        if (initPersonalInfoEditDialogView.cityDropdown.value == 0)
        {
            Alert.Instance.ShowWarn("请选择城市！");
            return;
        } 
        userInfo = new UserInfo();
        userInfo.faceid = faceid;
        userInfo.szName = initPersonalInfoEditDialogView.userNameInput.text.Trim();
        userInfo.szMobile = initPersonalInfoEditDialogView.telephoneInput.text;
        // Sex is stored as text: "0" when the male toggle is on, otherwise "1".
        userInfo.szSex = initPersonalInfoEditDialogView.maleToggle.isOn ? "0" : "1";
        userInfo.szPriove = initPersonalInfoEditDialogView.provinceDropdown.captionText.text;
        userInfo.szCity = initPersonalInfoEditDialogView.cityDropdown.captionText.text;
        userInfo.szAddress = initPersonalInfoEditDialogView.MyAddressText.text;
        // The date is built from the visible captions as year-month-day with zero padding. For
        // example, year 2010, month 3 and day 7 become 2010-03-07.
        userInfo.szBirthdayDate = initPersonalInfoEditDialogView.yearDropdown.captionText.text + "-" + 
            initPersonalInfoEditDialogView.monthDropdown.captionText.text.PadLeft(2,'0') + "-" +
            initPersonalInfoEditDialogView.dayDropdown.captionText.text.PadLeft(2, '0') ;
        // Nothing is sent or stored here. The dialog hides and the clinic-information dialog loads
        // under Canvas/DialogNode.
        initPersonalInfoEditDialogView.Hide();
        Tool.LoadDialog("PersonalData/InitClinicInfoEditDialog",GameObject.Find("Canvas/DialogNode"));
        GlobalController.Instance.HideLoading();
    }

    public void OnEnable()
    {
        UpdatePersonalInfo();
        GuideController.Instance.ShowGuide(false, null, 4);
    }

    public void OnClickDropdown(BaseEventData bed)
    {
        GlobalController.Instance.OnClickButton();

        // Moving the clicked object to the last sibling draws it above its siblings, so an opened
        // dropdown list is not covered by widgets that come later.
        bed.selectedObject.transform.SetAsLastSibling();
    }

    //限制电话号码必须以1开头
    private void OnPhoneValueChanged(string inputString)
    {
        // Any text that does not start with 1 is cleared entirely, so typing 2 into an empty field
        // leaves it empty. An empty string also fails the match and is set to empty again.
        if (Regex.Match(inputString, @"^1.*").Length == 0)
        {
            initPersonalInfoEditDialogView.telephoneInput.text = "";
        }
    }

    private void InitButtonClick()
    {
        // After confirmation this quits the whole application; it does not go through OnClose.
        initPersonalInfoEditDialogView.closeButton.onClick.AddListener(delegate ()
        {
            MessageBox.Show("关闭", "您确定要退出吗？", delegate (bool confirm)
            {
                if (confirm)
                {
                    GlobalController.Instance.ApplicationQuit();
                }
            }, "确认", "取消");
        });

        initPersonalInfoEditDialogView.saveButton.onClick.AddListener(OnSave);

        initPersonalInfoEditDialogView.provinceDropdown.onValueChanged.AddListener(ResetLoadRegion);
        initPersonalInfoEditDialogView.monthDropdown.onValueChanged.AddListener(ResetLoadDateCheck);
        initPersonalInfoEditDialogView.yearDropdown.onValueChanged.AddListener((index) =>
        {
            // LoadBirthdayChecker sets the day to index 1, so the earlier index is saved first and
            // then restored, capped at dayList.Count. Example: in February, index 29 becomes 28
            // when the year changes from 2000 to 2001, because the list drops to 28 entries.
            int day = initPersonalInfoEditDialogView.dayDropdown.value;
            LoadBirthdayChecker();  //二月的天数随年份变，已选的日子仍有则保留
            initPersonalInfoEditDialogView.dayDropdown.value = Math.Min(day, dayList.Count);
        });
        initPersonalInfoEditDialogView.telephoneInput.onValueChanged.AddListener(OnPhoneValueChanged);
        
        // One shared PointerClick entry is added to all seven widgets. Each widget needs an
        // EventTrigger component already on its object; otherwise GetComponent returns null and
        // Add throws.
        var et = new EventTrigger.Entry();
        et.eventID = EventTriggerType.PointerClick;
        et.callback = new EventTrigger.TriggerEvent();
        et.callback.AddListener(OnClickDropdown);

        initPersonalInfoEditDialogView.yearDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.monthDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.dayDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.provinceDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.cityDropdown.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.femaleToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
        initPersonalInfoEditDialogView.maleToggle.gameObject.GetComponent<EventTrigger>().triggers.Add(et);
    }

    /// <summary>
    /// 加载所有头像
    /// </summary>
    public void LoadAllAvatar(Transform parent, bool addBtn)
    {
        // Loads the sprites named 1 to 20 from Sprites/Common/HeadPortrait. Each one becomes an
        // Image child of parent, and its local scale is set to 1 after parenting.
        for (int i = 0; i < 20; i++)
        {
            Sprite avatar = Resources.Load<Sprite>("Sprites/Common/HeadPortrait/" + (i + 1));
            var avatarObject = new GameObject();
            avatarObject.name = "headPortrait" + avatar.name;
            avatarObject.AddComponent<Image>().sprite = avatar;
            avatarObject.transform.SetParent(parent);
            avatarObject.transform.localScale = new Vector3(1, 1, 1);
            if (addBtn)
            {
                // The closure captures this iteration's sprite and object. A click shows that
                // sprite on the avatar button, stores the object's sibling index as faceid, and
                // hides the picker two levels above allAvatar. Example: if parent starts empty,
                // sprite 5 sits at index 4, so faceid becomes 4.
                avatarObject.AddComponent<Button>().onClick.AddListener(() =>
                {
                    initPersonalInfoEditDialogView.avatar.GetComponent<Image>().sprite = avatar;
                    faceid = (uint)avatarObject.transform.GetSiblingIndex();
                    initPersonalInfoEditDialogView.allAvatar.parent.parent.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// 切换头像
    /// </summary>
    private void ChangeAvatar()
    {
        initPersonalInfoEditDialogView.avatar.GetComponent<Image>().sprite = initPersonalInfoEditDialogView.allAvatar.GetChild(0).GetComponent<Image>().sprite;

        // Clicking the avatar switches the picker panel on or off; this is the same object that
        // picking an avatar hides.
        initPersonalInfoEditDialogView.avatar.onClick.AddListener(() =>
        {
            initPersonalInfoEditDialogView.allAvatar.parent.parent.gameObject.SetActive(!initPersonalInfoEditDialogView.allAvatar.parent.parent.gameObject.activeSelf);
        });
    }

    public void LoadBirthdayChecker()
    {
        // dayCount stays 1 when the month value is 0. FillListWithStartAndEnd then adds nothing
        // because start equals end, so the day list ends up empty.
        int dayCount = 1;

        switch (initPersonalInfoEditDialogView.monthDropdown.value)
        {
            case 1:
                dayCount = 31;
                break;
            case 2:
                {
                    ushort year;
                    // If the year caption is not a number, TryParse leaves year at 0, which passes
                    // the 400 test and gives 29 days.
                    ushort.TryParse(initPersonalInfoEditDialogView.yearDropdown.captionText.text, out year);

                    // Gregorian leap-year rule: 2000 gives 29 days, 1900 gives 28 and 2024 gives
                    // 29.
                    if ((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0))
                    {
                        dayCount = 29;
                    }
                    else
                    {
                        dayCount = 28;
                    }
                }
                break;
            case 3:
                dayCount = 31;
                break;
            case 4:
                dayCount = 30;
                break;
            case 5:
                dayCount = 31;
                break;
            case 6:
                dayCount = 30;
                break;
            case 7:
                dayCount = 31;
                break;
            case 8:
                dayCount = 31;
                break;
            case 9:
                dayCount = 30;
                break;
            case 10:
                dayCount = 31;
                break;
            case 11:
                dayCount = 30;
                break;
            case 12:
                dayCount = 31;
                break;
        }

        dayList.Clear();

        FillListWithStartAndEnd(dayList, 1, dayCount);

        initPersonalInfoEditDialogView.dayDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(dayList);

        initPersonalInfoEditDialogView.dayDropdown.GetComponent<CityEvent>().ResetText();

        // Index 1 selects the first listed day; the year listener then overrides it to keep the
        // earlier choice.
        initPersonalInfoEditDialogView.dayDropdown.value = 1;
    }
    //返回值在列表中的下标加上偏移量，找不到返回-1
    public int GetIndexFromListWithValue(List<string> list, string value, int offset)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            // Example: with list [a, b, c], value b and offset 1, the result is 2.
            if (list[i] == value)
            {
                return i + offset;
            }
        }
        return -1;
    }

    public void FillListWithStartAndEnd(List<string> list, int start, int end, bool isReverse = false)
    {
        // Equal bounds also count as empty, so 1 to 1 adds nothing. Otherwise both ends are
        // included: 1 to 3 gives 1, 2, 3, and the reversed form gives 3, 2, 1.
        if (start >= end)
        {
            return;
        }

        if (isReverse == false)
        {
            for (int i = start; i <= end; ++i)
            {
                list.Add(i.ToString());
            }
        }
        else
        {
            for (int i = end; i >= start; --i)
            {
                list.Add(i.ToString());
            }
        }
    }

    //地址数据库中重新加载
    public void ResetLoadRegion(int index)
    {
        Load();
    }

    public void ResetLoadDateCheck(int index)
    {
        LoadBirthdayChecker();
    }

    //加载地址数据库
    public void Load(bool isInit = false)
    {
        cityList.Clear();
        // The resource text is parsed again on every call, so cityJson must be non-null.
        var root = JsonConvert.DeserializeObject<Root>(cityJson);
        //如果已选择省份
        if (initPersonalInfoEditDialogView.provinceDropdown.value != 0)
        {
            // The city selection goes back to index 0 whether or not a province is chosen; with no
            // province chosen, the city list stays empty.
            initPersonalInfoEditDialogView.cityDropdown.value = 0;
            //添加所选省份的城市
            foreach (var item in root.CityAll[initPersonalInfoEditDialogView.provinceDropdown.value - 1].city)
            {
                cityList.Add(item.name);
            }
        }
        else
        {
            initPersonalInfoEditDialogView.cityDropdown.value = 0;
        }

        //加载默认省市信息
        initPersonalInfoEditDialogView.provinceDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(provinceList);
        initPersonalInfoEditDialogView.cityDropdown.GetComponent<CityEvent>().addChooseDropdownOptions(cityList);
        initPersonalInfoEditDialogView.provinceDropdown.GetComponent<CityEvent>().ResetText();
        initPersonalInfoEditDialogView.cityDropdown.GetComponent<CityEvent>().ResetText();
    }

    public object Clone(object sampleObject)
    {
        // Gets the Type of the object passed in.
        Type sampleObjectType;
        PropertyInfo[] properties;
        // Makes a shallow copy by reflection. CreateInstance calls the type's public parameterless
        // constructor, then each public property with a setter is copied across. Reference-typed
        // values end up shared between the original and the copy, and properties without setters
        // keep their constructor values.
        sampleObjectType = sampleObject.GetType();
        //获取该类型的所有公共属性
        properties = sampleObjectType.GetProperties();
        // Creates an instance of sampleObject.
        object objCloned = sampleObjectType.InvokeMember("", BindingFlags.CreateInstance, null, sampleObject, null);

        //Iterate through the properties of the sampleObject to set the cloned object Values.
        foreach (PropertyInfo propertyInfo in properties)
        {
            if (propertyInfo.CanWrite)
            {
                object objSampleValue = propertyInfo.GetValue(sampleObject, null);
                propertyInfo.SetValue(objCloned, objSampleValue, null);
            }
        }
        return objCloned;
    }
}
