/*
 * Keeps the current step of the newcomer guide and whether it is shown in one shared
 * GuideController, which only logs the target and draws nothing. GuideDataFactory reads the saved
 * GuideData from guide.data under BaseDataPath.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新手引导: 记录当前步骤, 显示或隐藏对目标的引导
/// </summary>
public class GuideController
{
    public static GuideController Instance { get; } = new GuideController();

    public int Step { get; private set; }

    public bool IsShow { get; private set; }

    public void ShowGuide(bool show, Image target, int step, bool isLast = false)
    {
        Step = step;
        IsShow = show;
        Debug.Log($"Guide step {step} {(show ? "show" : "hide")} {(target != null ? target.name : "")}{(isLast ? " last" : "")}");
    }

    public void ShowStart(int step, bool show)
    {
        ShowGuide(show, null, step);
    }
}

/// <summary>
/// 引导数据
/// </summary>
[Serializable]
public class GuideData
{
    public uint isStartGuide;
    public uint isFuseGuide;
}

/// <summary>
/// 引导数据的读取
/// </summary>
public class GuideDataFactory
{
    public static GuideDataFactory Instance { get; } = new GuideDataFactory();

    public GuideData LoadGuideData()
    {
        // A missing file, an unreadable one or one holding another type gives a new GuideData with
        // both flags 0.
        return Amblyopia.Tool.GetBinaryFormatterData(GlobalController.Instance.BaseDataPath + "guide.data") as GuideData ?? new GuideData();
    }
}
