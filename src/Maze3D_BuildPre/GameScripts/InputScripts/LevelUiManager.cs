/*
 * In-level HUD. It shows a running clock and three star images for the diamonds collected, plus
 * pause and end windows whose buttons resume, restart, go to the menu or move to the next level.
 * It reads MazeGameManager.Inter, which that script sets in Awake, and MazeGameManager calls
 * UIEndGame and SetRate on it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LevelUiManager : MonoBehaviour {

    [SerializeField]
    private Text GameingTimeText;

    [SerializeField]
    private Text GameEndTimeText;

    [SerializeField]
    private Text GameEndCionText;

    [SerializeField]
    private Sprite[] RatesSprite;
    [SerializeField]
    private Image[] Rates;
    [SerializeField]
    private GameObject PauseWindow;
    [SerializeField]
    private GameObject EndWindow;

    /// <summary>
    /// Seconds since the level started. It advances only through Time.deltaTime, so it stops while
    /// timeScale is 0.
    /// </summary>
    private float _time;
    private int _min;
    private int _s;
    private string ts_min;
    private string ts_s;

	// Use this for initialization
	void Start () {

        PauseWindow.SetActive(false);
        EndWindow.SetActive(false);

        _time = 0;

        SetRate(MazeGameManager.Inter.Score);
    }
	
	// Update is called once per frame
	void Update () {
        SetGameingTime();
	}

    public void GamePause()
    {
        // A timeScale of 0 stops the clock and all scaled movement; isPause is the static flag
        // kept on MazeGameManager.
        Time.timeScale = 0;
        PauseWindow.SetActive(true);
        MazeGameManager.isPause = true;

        AudioManager.Inter.Play(MazeGameManager.Inter.BtnSource, MazeAudioType.OnBtn);

        ExternalAndroidController.Inter.ObAd();
    }

    public void GameStart()
    {
        Time.timeScale = 1;
        PauseWindow.SetActive(false);
        MazeGameManager.isPause = false;
        AudioManager.Inter.Play(MazeGameManager.Inter.BtnSource, MazeAudioType.OnBtn);
    }

    public void RestartGame()
    {
        Time.timeScale = 1;
        // LoadScene completes on a later frame, so the lines after it still run in this scene.
        SceneManager.LoadScene("Level" + GameData.CurrentLevelNumber);
        MazeGameManager.isPause = false;
        AudioManager.Inter.Play(MazeGameManager.Inter.BtnSource, MazeAudioType.OnBtn);
        iTween.Stop();
    }

    public void GoMainMenu()
    {
        AudioManager.Inter.Play(MazeGameManager.Inter.BtnSource, MazeAudioType.OnBtn);
        Time.timeScale = 1;
        SceneManager.LoadScene("GameInit");
        MazeGameManager.isPause = false;
        iTween.Stop();
    }

    public void NextLevel()
    {
        GameData.CurrentLevelNumber++;
        // The index is zero-based. From the last level, 14, the increment gives 15, and the player
        // goes to the GameInit scene instead.
        if (GameData.CurrentLevelNumber <= (GameData.LevelCount-1))
        {
            AudioManager.Inter.Play(MazeGameManager.Inter.BtnSource, MazeAudioType.OnBtn);
            Time.timeScale = 1;
            SceneManager.LoadScene("Level" + GameData.CurrentLevelNumber);
        }
        else
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("GameInit");
            MazeGameManager.isPause = false;
        }
        iTween.Stop();
    }
    public void UIEndGame(int cion)
    {
        EndWindow.SetActive(true);

        // The coins shown equal the score times 10, the same amount MazeGameManager.EndGame adds
        // to GameData.
        GameEndCionText.text = cion * 10 + "";
        // Uses the clock text from the last SetGameingTime call. EndGame sets timeScale to 0 right
        // after this call, so the value stops changing.
        GameEndTimeText.text = ts_min + " : " + ts_s;
    }

    /// <summary>
    /// 转换成字符串后调用于UI好些
    /// </summary>
    public void SetGameingTime()
    {
        _time += Time.deltaTime;
        if (_time > 60)
        {
            // For example, at _time 125.4, _min is 2 and _s is 5, giving "02 : 05"; values below
            // 10 get a leading zero.
            _min = (int)(_time / 60);
        }
        _s = ((int)_time) % 60;


        if (_min < 10)
        {
            ts_min = "0" + _min.ToString();
        }
        else
        {
            ts_min = _min.ToString();
        }

        if (_s < 10)
        {
            ts_s = "0" + _s.ToString();
        }
        else
        {
            ts_s = _s.ToString();
        }
        GameingTimeText.text = ts_min +" : "+ ts_s;
    }

    public void SetRate(int rate)
    {
        // The rate sets how many of the three images, from the left, use RatesSprite[1]. Rate 1
        // gives [1], [0], [0]. Values outside 0 to 3 display like 0.
        switch(rate){
            case 0:
                for (int i = 0; i < 3; i++){
                    Rates[i].sprite = RatesSprite[0];
                }
                break;
                case 1:
                Rates[0].sprite = RatesSprite[1];
                Rates[1].sprite = RatesSprite[0];
                Rates[2].sprite = RatesSprite[0];
                break;
            case 2:
                Rates[0].sprite = RatesSprite[1];
                Rates[1].sprite = RatesSprite[1];
                Rates[2].sprite = RatesSprite[0];
                break;
            case 3:
                for (int i = 0; i < 3; i++){
                    Rates[i].sprite = RatesSprite[1];
                }
                break;
            default:
                for (int i = 0; i < 3; i++){
                    Rates[i].sprite = RatesSprite[0];
                }
                break;
        }

    }

}
