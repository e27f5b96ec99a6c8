/*
 * Holds game progress in static fields and writes each change to PlayerPrefs. This covers coins,
 * the highest unlocked level index, the star score for each level, owned roles and the chosen
 * role. One instance persists across scenes, and its Start loads the saved values. The static
 * setters are called from gameplay and shop code to change and save the values.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理物理信息数据
/// </summary>
public class GameData : MonoBehaviour {

    private static bool isInit = false;
    public static int Coins { get; set; }
    public static List<int> LevelRate =new List<int>();
    public const int LevelCount = 15;
    public static int LevelNumber;

    public static int CurrentLevelNumber;
    public const int RoleCount = 5;
    //主角默认为0，应放在第一个
    public static string[] RoleNames = { "Main", "Farmer", "Medic", "Police", "Salary" };
    public static int[] RolePrices = { 0 ,500,1000,2000,5000};
    public static bool[] RoleHave = new bool[RoleCount];
    public static string CurrentRoleName;



    private void Awake()
    {
        // isInit is set in Start, so later copies of this object are destroyed and only one
        // persistent instance remains.
        if (isInit)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {
        isInit = true;
        // Without a save, the player starts with 10 coins and only level index 0 unlocked.
        Coins = PlayerPrefs.GetInt("Coins", 10);
        LevelNumber = PlayerPrefs.GetInt("LevelNumber", 0);
        LevelRateInit();

        RoleInit();
    }
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// 从存档读取各关卡得分
    /// </summary>
    private void LevelRateInit()
    {
        for (int i = 0; i < LevelCount; i++) {
            // A missing key reads as 0, which means no stars.
            LevelRate.Add(PlayerPrefs.GetInt("LevelRate"+ i));
        }
    }

    /// <summary>
    /// 初始化角色
    /// </summary>
    private void RoleInit()
    {
        CurrentRoleName = PlayerPrefs.GetString("CurrentRoleName", "Main");

        // The first role is always owned and its key is always written, so it never shows as
        // locked.
        RoleHave[0] = true;
        PlayerPrefs.SetInt("Role" + RoleNames[0], 1);
        for (int i = 1; i < RoleCount; i++)
        {
            if (PlayerPrefs.GetInt("Role"+RoleNames[i],0) == 0)
            {
                RoleHave[i] = false;
            }
            else if (PlayerPrefs.GetInt("Role" + RoleNames[i],0) != 0)
            {
                RoleHave[i] = true;
            }
        }  
    }

    //外部调用
    public static void SetLevelRate(int _LevelNumber,int _Score)
    {
        LevelRate[_LevelNumber] = _Score;
        PlayerPrefs.SetInt("LevelRate"+ _LevelNumber, _Score);
    }

    public static int SetCoins(int amount)
    {
        Coins += amount ;
        PlayerPrefs.SetInt("Coins",Coins);
        return Coins;
    }

    /// <summary>
    /// 解锁关卡，没玩到的无法解锁
    /// </summary>
    /// <param name="count">解锁关卡</param>
    public static int SetLevelCount(int count=1)
    {
        // Progress grows only when the level just finished is the highest unlocked one. With
        // LevelNumber 3, finishing level 1 leaves it at 3, and finishing level 3 raises it to 4.
        if (CurrentLevelNumber != LevelNumber )
            return LevelNumber;

        LevelNumber += count;
        PlayerPrefs.SetInt("LevelNumber", LevelNumber);
        return LevelNumber;
    }

    /// <summary>
    /// 切换现使用的角色
    /// </summary>
    /// <param name="name">角色名</param>
    /// <returns>返回目前角色名a</returns>
    public static string SelectRole(string name)
    {
        CurrentRoleName = name;
        PlayerPrefs.SetString("CurrentRoleName", CurrentRoleName);
        return CurrentRoleName;
    }

    /// <summary>
    /// 解锁对应角色
    /// </summary>
    public static string UnlockRole(string name)
    {
        PlayerPrefs.SetInt("Role"+name,1);
        // Rereads ownership by sending RoleInit to the scene object named exactly "GameData",
        // which must carry this component.
        GameObject.Find("GameData").SendMessage("RoleInit");
        return name;
    }
}
