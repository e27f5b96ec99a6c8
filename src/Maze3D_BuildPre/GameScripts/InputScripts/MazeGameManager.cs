/*
 * Holds the state of one level. Score counts collected diamonds. EndGame is guarded by isEnd so it
 * runs only once; it plays the win sound, pays Score times 10 coins, shows the end window, freezes
 * time, saves the star score and unlocks the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MazeGameManager : MonoBehaviour {
    public LevelUiManager _ui;

    public int Score;

    public static MazeGameManager Inter = null;
    public static bool isPause = false;

    public int LevelNumber;

    public AudioSource BGMSource;
    public AudioSource WinSource;
    public AudioSource BtnSource;

    private bool isEnd;
    void Awake()
    {
        Inter = this;
    }



    // Use this for initialization
    void Start () {
        LevelNumber = GameData.CurrentLevelNumber;
        Time.timeScale = 1;

        AudioManager.Inter.Play(BGMSource,MazeAudioType.Gameing);
    }
	




	// Update is called once per frame
	void Update () {
    }

    public void EndGame()
    {
        if (isEnd)
            return;

        AudioManager.Inter.Play(WinSource, MazeAudioType.WinGame);
        //结算金币
        GameData.SetCoins(Score * 10);
        //设置分数
        _ui.UIEndGame(Score);
        //时间暂停
        Time.timeScale = 0;
        //设置游戏得分
        GameData.SetLevelRate(LevelNumber, Score);
        //解锁下一关
        GameData.SetLevelCount();
        isEnd = true;
    }

    public void AddScore()
    {
        // Each diamond adds one point and updates the HUD stars at once, so three diamonds give a
        // full rating.
        Score++;
        _ui.SetRate(Score);
    }
}
