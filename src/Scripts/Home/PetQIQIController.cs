using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物琪琪: 等级 0-2, 每级显示对应的形象
/// </summary>
public class PetQIQIController : MonoBehaviour
{
    public const uint MaxLevel = 2;

    public uint CurLevel { get; private set; }

    public void SetCurLevel(uint level)
    {
        CurLevel = level > MaxLevel ? MaxLevel : level;
        for (uint i = 0; i <= MaxLevel; i++)
        {
            transform.Find("Level" + i).gameObject.SetActive(i == CurLevel);
        }
        transform.Find("LevelText").GetComponent<Text>().text = "Lv." + (CurLevel + 1);
    }

    /// <summary>
    /// 升级一级
    /// </summary>
    public void SetUpgrade()
    {
        Debug.Log("PetQIQI upgrade from " + CurLevel);
        SetCurLevel(CurLevel + 1);
    }
}
