/*
 * Shows the pet at one of three levels by enabling the matching Level0–Level2 child and setting
 * the level text. SetCurLevel records the profile level, and SetUpgrade shows that level plus one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物琪琪: 等级 0-2, 每级显示对应的形象
/// </summary>
public class PetQIQIController : MonoBehaviour
{
    public const uint MaxLevel = 2;

    public uint CurLevel { get; private set; }

    /// <summary>
    /// 用户资料中的等级(升级从这一级开始)
    /// </summary>
    private uint profileLevel;

    public void SetCurLevel(uint level)
    {
        profileLevel = level;
        ShowLevel(level);
    }

    private void ShowLevel(uint level)
    {
        // Clamps the level, so 5 shows level 2.
        CurLevel = level > MaxLevel ? MaxLevel : level;
        for (uint i = 0; i <= MaxLevel; i++)
        {
            transform.Find("Level" + i).gameObject.SetActive(i == CurLevel);
        }
        // Shown one-based: CurLevel 0 reads "Lv.1".
        transform.Find("LevelText").GetComponent<Text>().text = "Lv." + (CurLevel + 1);
    }

    /// <summary>
    /// 从用户资料中的等级升级一级
    /// </summary>
    public void SetUpgrade()
    {
        Debug.Log("PetQIQI upgrade from " + profileLevel);
        // Starts from profileLevel rather than CurLevel, so repeated calls show the same level.
        ShowLevel(profileLevel + 1);
    }
}
