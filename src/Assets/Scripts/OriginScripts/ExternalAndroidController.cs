/*
 * Reading Inter for the first time creates a single object named ExternalAndroidController that
 * survives scene loads, and caches its component. ObAd and Exit each call a parameterless method
 * of the same name on the current Android activity, fetched through UnityPlayer.currentActivity.
 * G_gameType is a public field that this code never reads.
 */
using UnityEngine;

/// <summary>
/// Android 外部接口：调用 Activity 的同名方法
/// </summary>
public class ExternalAndroidController : MonoBehaviour
{
    public enum GameType
    {
        GUANGGAOBAO,
        HEIBAO,
    }

    static private ExternalAndroidController inter;
    static public ExternalAndroidController Inter
    {
        get
        {
            if (inter == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ExternalAndroidController";
                obj.AddComponent<ExternalAndroidController>();
                DontDestroyOnLoad(obj);
                inter = obj.GetComponent<ExternalAndroidController>();
            }
            return inter;
        }
    }

    public GameType G_gameType;

    public void ObAd()
    {
        CallActivity("ObAd");
    }

    public void Exit()
    {
        CallActivity("Exit");
    }

    private void CallActivity(string method)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(method);
    }
}
