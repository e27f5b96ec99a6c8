// A small replacement for the iTween tweening library: Hash, MoveTo, ScaleTo, ScaleFrom and ScaleBy with the
// keys the game passes (time or speed, delay, easetype, oncomplete, oncompletetarget), and Stop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only none, and Launch never reads a looptype key, where iTween can loop and ping-pong.
    /// </summary>
    public enum LoopType { none }
    public enum EaseType { linear, easeOutExpo, easeInOutQuad }

    bool move;
    Vector3 from, to;
    float time, delay, elapsed;
    string ease, oncomplete;
    GameObject target;

    /// <summary>Keys in lower case: case does not matter.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) h[((string)args[i]).ToLower()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject go, Hashtable args) { Launch(go, args, true, go.transform.position, Axes(go.transform.position, args)); }
    public static void ScaleTo(GameObject go, Hashtable args) { Launch(go, args, false, go.transform.localScale, Axes(go.transform.localScale, args)); }
    public static void ScaleBy(GameObject go, Hashtable args)
    {
        Vector3 s = go.transform.localScale;
        Launch(go, args, false, s, Vector3.Scale(s, Axes(Vector3.one, args)));
    }
    public static void ScaleFrom(GameObject go, Hashtable args)
    {
        Vector3 s = go.transform.localScale;
        go.transform.localScale = Axes(s, args);
        Launch(go, args, false, go.transform.localScale, s);
    }

    /// <summary>
    /// Only the x, y and z keys are read; iTween's position, scale and amount keys are ignored
    /// here.
    /// </summary>
    static Vector3 Axes(Vector3 v, Hashtable args)
    {
        string[] keys = { "x", "y", "z" };
        for (int i = 0; i < 3; i++) if (args.ContainsKey(keys[i])) v[i] = System.Convert.ToSingle(args[keys[i]]);
        return v;
    }

    static void Launch(GameObject go, Hashtable args, bool move, Vector3 from, Vector3 to)
    {
        iTween t = go.AddComponent<iTween>();
        t.move = move;
        t.from = from;
        t.to = to;
        t.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"])
            : (to - from).magnitude / System.Convert.ToSingle(args["speed"]);
        t.delay = args.ContainsKey("delay") ? System.Convert.ToSingle(args["delay"]) : 0;
        t.ease = args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo";
        t.oncomplete = (string)args["oncomplete"];
        t.target = (GameObject)args["oncompletetarget"] ?? go;
    }

    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        elapsed += Time.deltaTime;
        float p = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
        // Any ease other than linear or easeInOutQuad, including iTween's other ease names, runs
        // as easeOutExpo.
        float e = ease == "linear" ? p : ease == "easeInOutQuad" ? (p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p))
            : p >= 1 ? 1 : 1 - (float)System.Math.Pow(2, -10 * p);
        Vector3 v = from + (to - from) * e;
        if (move) transform.position = v;
        else transform.localScale = v;
        if (p < 1) return;
        Destroy(this);
        enabled = false;
        if (oncomplete != null) target.SendMessage(oncomplete);
    }

    public static void Stop()
    {
        foreach (iTween t in FindObjectsOfType<iTween>()) t.Halt();
    }

    public static void Stop(GameObject go)
    {
        foreach (iTween t in go.GetComponents<iTween>()) t.Halt();
    }

    void Halt()
    {
        enabled = false;
        Destroy(this);
    }
}
