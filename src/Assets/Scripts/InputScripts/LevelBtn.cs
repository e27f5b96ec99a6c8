/*
 * One level-select button. LevelBtnInit stores the level's index, lock flag and star score. It is
 * called right after Instantiate, before Unity runs Start, so Start sees those values and applies
 * them to the label, the lock icon, the stars and the click listener. A click always plays the
 * click sound, and it loads the level's scene only when the level is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LevelBtn : MonoBehaviour {

    private string _name;
    private int _levelNumber;
    private bool _onLock;
    private int _rate;

    [SerializeField]
    private Text m_Text;
    [SerializeField]
    private Image[] m_Rates;
    [SerializeField]
    private Sprite[] m_RateSprite;
    [SerializeField]
    private GameObject m_lock;
    Button btn;

    public LevelBtn()
    {

    }

    public void LevelBtnInit(string name, int levelNumber, bool mlock,int rate)
    {
        _name = name;
        _levelNumber = levelNumber;
        _onLock = mlock;
        _rate = rate;
    }

    // Use this for initialization
    void Start () {

        btn = GetComponent<Button>();
        gameObject.name = "LevelBtn" + (_levelNumber + 1);
        // The label shows the one-based number, so level index 0 reads "1".
        m_Text.text = (_levelNumber+1)+"";
        m_lock.SetActive(_onLock);

        btn.onClick.AddListener(LoadLevel);

        SetRate(_rate);
    }

    public void LoadLevel()
    {
        GameUiManager.Inter.LevelBtnSoure();
        if (_onLock)
            return;

        GameData.CurrentLevelNumber = _levelNumber;
        
        // Scene names use the zero-based index, so index 0 loads "Level0".
        SceneManager.LoadScene("Level"+ GameData.CurrentLevelNumber);
    }

    private void SetRate(int rate)
    {
        // The rate sets how many of the three images, from the left, get m_RateSprite[1]; the rest
        // get [0]. Rate 2 sets images 0 and 1 to [1] and image 2 to [0]. Any value outside 0 to 3
        // displays like 0.
        switch(rate){
            case 0:
                for (int i = 0; i < 3; i++){
                    m_Rates[i].sprite = m_RateSprite[0];
                }
                break;
                case 1:
                m_Rates[0].sprite = m_RateSprite[1];
                m_Rates[1].sprite = m_RateSprite[0];
                m_Rates[2].sprite = m_RateSprite[0];
                break;
            case 2:
                m_Rates[0].sprite = m_RateSprite[1];
                m_Rates[1].sprite = m_RateSprite[1];
                m_Rates[2].sprite = m_RateSprite[0];
                break;
            case 3:
                for (int i = 0; i < 3; i++){
                    m_Rates[i].sprite = m_RateSprite[1];
                }
                break;
            default:
                for (int i = 0; i < 3; i++){
                    m_Rates[i].sprite = m_RateSprite[0];
                }
                break;
        }
    }
}
