/*
 * Holds one shared, lazily created set of mini-game assets: sprite lists, prefabs, platform
 * groups, audio clips, next-position values and skin names with prices. Every caller of
 * GetManagerVars reads and writes the same fields.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小游戏的资源配置(热更层通过 GetManagerVars 读取)
/// </summary>
public class ManagerVars
{
    private static ManagerVars instance;

    public static ManagerVars GetManagerVars()
    {
        // Creates the instance on the first call; every later call returns that same object.
        return instance ?? (instance = new ManagerVars());
    }

    /// <summary>
    /// Lists start empty and object fields start null; nothing in this class fills them.
    /// </summary>
    public List<Sprite> skinSpriteList = new List<Sprite>();
    public List<Sprite> platformThemeSpriteList = new List<Sprite>();
    public List<Sprite> characterSkinSpriteList = new List<Sprite>();
    public GameObject normalPlatformPre;
    public GameObject spikePlatformLeft;
    public GameObject spikePlatformRight;
    public GameObject deathEffect;
    public GameObject diamondPre;
    public GameObject characterPre;
    public List<GameObject> commonPlatformGroup = new List<GameObject>();
    public List<GameObject> grassPlatformGroup = new List<GameObject>();
    public List<GameObject> winterPlatformGroup = new List<GameObject>();
    public float nextYPos;
    public float nextXPos;
    public AudioClip jumpClip;
    public AudioClip hitClip;
    public AudioClip diamondClip;
    public AudioClip fallClip;
    public AudioClip buttonClip;
    public List<string> skinNameList = new List<string>();
    public List<int> skinPrice = new List<int>();
}
