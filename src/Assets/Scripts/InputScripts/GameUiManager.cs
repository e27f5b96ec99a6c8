/*
 * Runs the main menu scene. It switches between the main panel and the level-select panel, and
 * Start creates one LevelBtn for each level. Each button's lock state and star rating come from
 * GameData, so GameData.LevelRate must already hold LevelCount entries when this Start runs. Each
 * menu action plays the click sound through AudioManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameUiManager : MonoBehaviour
{

    public static GameUiManager Inter;

    [SerializeField]
    private Transform _LevelBtnList;
    [SerializeField]
    private GameObject _mainMenu;
    [SerializeField]
    private GameObject _levelMenu;
    [SerializeField]
    private GameObject _Levelbtn;
    private List<GameObject> _Levels;

    [SerializeField]
    private AudioSource MainMenuSoure;

    [SerializeField]
    private AudioSource BtnSoure;

    public GameUiManager()
    {
        _Levels = new List<GameObject>();
    }

    void Awake()
    {
        Inter = this;
    }
    // Use this for initialization
    void Start()
    {
        // The main panel shows first; OnPlayGame and LevelBack swap the two panels.
        _mainMenu.SetActive(true);
        _levelMenu.SetActive(false);

        for (int i = 0; i < GameData.LevelCount; i++)
        {
            GameObject go = Instantiate(_Levelbtn);
            // A level is locked when its index is above GameData.LevelNumber. With LevelNumber 2,
            // buttons 0 to 2 are open and 3 to 14 are locked.
            go.GetComponent<LevelBtn>().LevelBtnInit("LevelBtn" + i, i, i > GameData.LevelNumber, GameData.LevelRate[i]);
            _Levels.Add(go);
            go.transform.SetParent(_LevelBtnList);
        }
        AudioManager.Inter.Play(MainMenuSoure, MazeAudioType.StartGame);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LevelBtnSoure()
    {
        AudioManager.Inter.Play(BtnSoure, MazeAudioType.OnBtn);
    }

    public void OnPlayGame()
    {
        _mainMenu.SetActive(false);
        _levelMenu.SetActive(true);
        LevelBtnSoure();
    }
    public void LevelBack() {
        _mainMenu.SetActive(true);
        _levelMenu.SetActive(false);
        LevelBtnSoure();
    }

    public void OnGoGameShop()
    {
        Debug.Log("去商店啊。想啥呢????");
        LevelBtnSoure();
        SceneManager.LoadScene("GameShop");
    }

    public void OnExitGame()
    {
        AudioManager.Inter.Play(BtnSoure, MazeAudioType.OnBtn);
        ExternalAndroidController.Inter.Exit();
    }
}
