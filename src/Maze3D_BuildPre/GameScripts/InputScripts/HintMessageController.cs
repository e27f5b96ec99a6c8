/*
 * Shows a pop-up message. Any script can set the static Message, which raises the Play flag, and
 * the instance's next Update calls ShowHint. The box opens vertically and then collapses.
 * AnimationEnd then hides it and restores the size and scale saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class HintMessageController : MonoBehaviour
{

    private static string _message;
    [SerializeField]
    private Text _messageText;
    [SerializeField]
    private GameObject _box;
    [SerializeField]
    private GameObject _bg;

    private float _width;
    private float _height;

    RectTransform m_Transfrom;

    /// <summary>
    /// Message and Play are static, so a message set while no instance exists waits until an
    /// instance runs Update.
    /// </summary>
    private static bool Play
    {
        get; set;
    }

    public static string Message
    {
        set
        {
            Play = true;
            _message = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        m_Transfrom = _box.GetComponent<RectTransform>();
        _width = m_Transfrom.sizeDelta.x;
        _height = m_Transfrom.sizeDelta.y;

        _bg.SetActive(false);
        _box.SetActive(false);

        iTween.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        if (Play)
        {
            ShowHint();
            Play = false;
        }
    }

    private void ShowHint()
    {
        // iTween.Stop with no argument stops every iTween in the scene, not only this box's.
        iTween.Stop();
        _bg.SetActive(true);
        _box.SetActive(true);
        _messageText.text = _message;

        // ScaleFrom with y 0 grows the box from flat to its current height. Its oncomplete calls
        // ShowEnd, which scales y back to 0 and then calls AnimationEnd.
        iTween.ScaleFrom(_box, iTween.Hash("y", 0, "time", 0.8f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo, "loopType", "none",
            "oncomplete", "ShowEnd", "oncompletetarget", gameObject));
    }
    private void ShowEnd()
    {
        iTween.ScaleTo(_box, iTween.Hash("y", 0, "time", 0.8f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo, "loopType", "none",
            "oncomplete", "AnimationEnd", "oncompletetarget", gameObject));
    }

    private void AnimationEnd()
    {
        _bg.SetActive(false);
        _box.SetActive(false);
        m_Transfrom.localScale = new Vector3(1, 1, 1);

        m_Transfrom.sizeDelta = new Vector2(_width, _height);
    }


}
