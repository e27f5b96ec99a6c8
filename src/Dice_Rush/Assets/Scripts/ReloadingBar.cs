/*
 * Reload shows the bar and starts Fill. Fill sets fillAmount to the fraction of time elapsed each
 * frame: with time 2, at 0.5 s it is 0.25. Then it hides the bar and calls done. With time 0 the
 * loop is skipped.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills over the reload time, then calls back
/// </summary>
public class ReloadingBar : MonoBehaviour
{
    public Image bar;

    public void Reload(float time, Action done)
    {
        gameObject.SetActive(true);
        StartCoroutine(Fill(time, done));
    }

    IEnumerator Fill(float time, Action done)
    {
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            bar.fillAmount = t / time;
            yield return null;
        }
        gameObject.SetActive(false);
        done();
    }
}
