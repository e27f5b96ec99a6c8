/*
 * Drives the shop scene. Start plays the looping start music and builds one RoleBtn for each role
 * from GameData's parallel role arrays. Update copies GameData.Coins into the coin label every
 * frame. BaceMainMenu plays the click sound and leaves the scene. Inter is set in Awake so other
 * scripts can reach this instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameShopManager : MonoBehaviour {

    public static GameShopManager Inter;

    [SerializeField]
    private Transform _RoleBtnList;
    [SerializeField]
    private Texture[] RaleRawImage;
    [SerializeField]
    private Text _Cion;
    [SerializeField]
    private GameObject _RoleBtn;
    private List<GameObject> _Roles;

    [SerializeField]
    private AudioSource _BtnSource;
    [SerializeField]
    private AudioSource _BGMSource;

    public GameShopManager()
    {
        _Roles = new List<GameObject>();
    }

    void Awake()
    {
        Inter = this;
    }

	// Use this for initialization
	void Start () {

        AudioManager.Inter.Play(_BGMSource, MazeAudioType.StartGame);

        // RaleRawImage needs at least GameData.RoleCount entries, in the same order as
        // GameData.RoleNames.
        for (int i = 0;i < GameData.RoleCount;i++)
        {
            var btn = Instantiate(_RoleBtn);
            btn.GetComponent<RoleBtn>().RoleBtnInit(GameData.RoleNames[i], GameData.RolePrices[i],GameData.RoleHave[i],RaleRawImage[i]);
            btn.transform.SetParent(_RoleBtnList);

            _Roles.Add(btn);
        }
    }

    public void PlayBtnSource()
    {
        AudioManager.Inter.Play(_BtnSource, MazeAudioType.OnBtn);
    }

    // Update is called once per frame
    void Update () {
        _Cion.text = GameData.Coins+"";    
    }

    public void BaceMainMenu()
    {
        PlayBtnSource();
        GameSceneInit.LoadScene("MainMenu");
    }
}
