/*
 * On Start, runs GameTimeController.Inter.Init only once per process, guarded by the static flag.
 * It loads MainMenu every time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSceneInit : MonoBehaviour {

    private static bool isInit = false;

    // Use this for initialization
    void Start () {
        if (!isInit)
        {
            isInit = true;
            GameTimeController.Inter.Init();
        }
        LoadScene("MainMenu");
    }

    public static void LoadScene(string name)
    {
        SceneManager.LoadScene(name);
    }
}
