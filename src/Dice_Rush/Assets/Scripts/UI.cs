using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shooter's UI: ammo text, reloading bar, shoot and reload buttons
/// </summary>
public class UI : Singleton<UI>
{
    public Text ammoText;
    public ReloadingBar reloadingBar;
    public Button shootButton;
    public Button reloadButton;

    public void ShowReloadButton()
    {
        reloadButton.gameObject.SetActive(true);
    }
}
