/*
 * Maps server training codes to Chinese display names. GameType and DirectEye give names to the
 * server's numeric codes, and GameConfig looks up a name in a dictionary keyed by the raw uint id.
 */
using System.Collections.Generic;

/// <summary>
/// 训练类型(服务器的 typeid)
/// </summary>
public enum GameType : uint
{
    ObservationList = 1,
    ShootingList = 2,
    SaveFrog = 3,
    CatchMonsterRight1 = 4,
    PathQuestionList = 5,
    /// <summary>
    /// The ids are not contiguous: 6 to 21, 25 and 26 have no member.
    /// </summary>
    TangramList = 22,
    PegList = 23,
    ObservationList3D = 24,
    PaintingList = 27,
}

/// <summary>
/// 训练眼别(服务器的 directeye)
/// </summary>
public enum DirectEye : uint
{
    LeftEye = 0,
    RightEye = 1,
    BothEyes = 2,
}

public static class GameConfig
{
    /// <summary>
    /// Keyed by uint rather than GameType, so a raw server id can be looked up without a cast.
    /// </summary>
    private static readonly Dictionary<uint, string> gameNames = new Dictionary<uint, string>
    {
        { (uint)GameType.ObservationList, "观察训练" },
        { (uint)GameType.ShootingList, "射击训练" },
        { (uint)GameType.SaveFrog, "拯救青蛙" },
        { (uint)GameType.CatchMonsterRight1, "抓怪兽" },
        { (uint)GameType.PathQuestionList, "路径问答" },
        { (uint)GameType.TangramList, "七巧板训练" },
        { (uint)GameType.PegList, "插棒训练" },
        { (uint)GameType.ObservationList3D, "立体观察训练" },
        { (uint)GameType.PaintingList, "绘画训练" },
    };

    /// <summary>
    /// 根据训练类型获取训练名称
    /// </summary>
    public static string GetGameNameByGameType(uint typeid)
    {
        // An unknown id falls back to its decimal text, so typeid 6 returns "6".
        return gameNames.TryGetValue(typeid, out string name) ? name : typeid.ToString();
    }
}
