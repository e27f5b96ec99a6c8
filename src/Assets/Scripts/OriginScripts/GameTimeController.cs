/*
 * Lazily creates one persistent controller whose Init, for two game types only, starts a coroutine
 * that calls ExternalAndroidController.Inter.ObAd every AdInterval seconds of scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTimeController : MonoBehaviour
{
    static private GameTimeController inter;
    static public GameTimeController Inter
    {
        get
        {
            // The first access builds the object and keeps it across scene loads, so later callers
            // share this instance.
            if (inter == null)
            {
                GameObject obj = new GameObject();
                obj.name = "GameTimeController";
                obj.AddComponent<GameTimeController>();
                DontDestroyOnLoad(obj);
                inter = obj.GetComponent<GameTimeController>();
            }
            return inter;
        }
    }

    [SerializeField]
    const  int AdInterval = 60;
    const int HbInterval = 0;
    public void Init()
    {
        // Each call that passes this check starts another independent coroutine.
        if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.GUANGGAOBAO
            || ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO)
        {
            StartCoroutine(EveryAdInterval());
            Debug.Log("Unity===计时广告开启");
        }
    }

    public IEnumerator EveryAdInterval()
    {
        float time = 0;
        while (true)
        {
            yield return null;
            // Resetting to 0 drops any overshoot past 60, so each interval runs slightly long.
            // Time.deltaTime is scaled, so a timeScale of 0 stops the count.
            if (time >= AdInterval)
            {
                {
                    time = 0;
                    ExternalAndroidController.Inter.ObAd();
                }
            }
            time += Time.deltaTime;
        }
    }
}
