/*
 * Adjusts the padding, cell size and spacing of the GridLayoutGroup on this object once in Awake,
 * based on the current screen resolution. Start then removes the component. Only Level grids at
 * 1280x720 or 960x540 are changed; Role grids and all other resolutions keep the inspector layout.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 页面自适应分辨率
/// </summary>
public class AutoScreen : MonoBehaviour {

    public enum Type {
        Level,
        Role,
    };
    public enum mC_Screen {
        _1280x720,
        _960x540,
        _1920x1080Up,
    };

    [SerializeField]
    private Type _type;
    public static mC_Screen m_Screen {
        get {
            if (Screen.width == 1280 & Screen.height == 720)
                return mC_Screen._1280x720;
            if (Screen.width == 960 & Screen.height == 540)
                return mC_Screen._960x540;
            // Any resolution other than exactly those two, such as 1366x768, reports _1920x1080Up.
            return mC_Screen._1920x1080Up;
        }
    }
    private GridLayoutGroup _cr {
        get {
            return GetComponent<GridLayoutGroup>();
        }
    }

    private void Awake() {

        if (m_Screen == mC_Screen._1280x720)
        {
            if (_type == Type.Level) {
                _cr.padding.left = 150;
                _cr.padding.top = 80;
                _cr.cellSize = new Vector2(210, 210);
                _cr.spacing = new Vector2(120, 120);
            }
            else if (_type == Type.Role)
            {

            }
        }

        if (m_Screen == mC_Screen._960x540)
        {
            if (_type == Type.Level) {
                _cr.padding.left = 150;
                _cr.padding.top = 150;
                _cr.cellSize = new Vector2(150, 150);
                _cr.spacing = new Vector2(200, 150);
            }
        }
    }


    private void Start() {
        // The layout is applied only once, so the component has no further use.
        Destroy(GetComponent<AutoScreen>());
    }
}
