/*
 * Pulses its object forever. After waiting loadtime, it halves the x and y scale with iTween. That
 * tween's oncomplete calls Xiao, which doubles the scale back, and its oncomplete calls Da again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WithButtonAnimation : MonoBehaviour {

    [SerializeField]
    private float loadtime = 0.5f;
    // Use this for initialization
    void Start () {
        Da();
    }

    private void Da()
    {
        StartCoroutine(BianDa());
    }

    IEnumerator BianDa()
    {
        yield return new WaitForSeconds(loadtime);
        // oncomplete names the method as a string, so renaming Da or Xiao stops the loop without
        // any compile error.
        iTween.ScaleBy(gameObject, iTween.Hash("x", 0.5, "y", 0.5, "looptype", iTween.LoopType.none, "speed", 0.5f, "EaseType", "linear", "oncomplete", "Xiao",
            "onupdatetarget", this.gameObject));
    }

    private void Xiao()
    {
        StartCoroutine(BianXiao());
    }

    IEnumerator BianXiao()
    {
        yield return null;
        iTween.ScaleBy(gameObject, iTween.Hash("x", 2f, "y", 2f, "looptype", iTween.LoopType.none, "speed", 0.5f, "EaseType", "linear", "oncomplete", "Da",
            "onupdatetarget", this.gameObject));
    }
}
