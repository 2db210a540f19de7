/*
 * Fills the Dropdown on this GameObject with the "请选择" placeholder at index 0 followed by the
 * given options.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 下拉框选项: 第 0 项为"请选择"占位, 之后为实际选项 (重填选项时保留当前选择)
/// </summary>
public class CityEvent : MonoBehaviour
{
    public const string ChooseText = "请选择";

    public void addChooseDropdownOptions(List<string> options)
    {
        Dropdown dropdown = GetComponent<Dropdown>();
        // The list is rebuilt in this order, so list item i sits at dropdown index i + 1.
        dropdown.options.Clear();
        dropdown.options.Add(new Dropdown.OptionData(ChooseText));
        dropdown.AddOptions(options);
    }

    /// <summary>
    /// 显示文字恢复为当前选项
    /// </summary>
    public void ResetText()
    {
        GetComponent<Dropdown>().RefreshShownValue();
    }
}
