// The start: does Unity's part for the game's scripts. Builds each scene's objects (Scenes), runs frames and
// reads typed commands that play the game as a user would.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Sets Engine.sceneBuilder so every scene load prints a header and builds the scene through
    /// Scenes.Build. Then it loads GameInit, lets it settle, and runs one command per input line
    /// until end of input.
    /// </summary>
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Engine.sceneBuilder = name =>
        {
            Console.WriteLine("== scene " + name);
            Scenes.Build(name);
        };
        Engine.LoadScene("GameInit");
        Settle();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits on single spaces and drops empty entries, so repeated spaces are harmless.
            // Blank lines are skipped before they are echoed.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) continue;
            Console.WriteLine("> " + line);
            // Any failure inside a command prints "cannot:" with the message, and the loop carries
            // on. Examples are a missing argument (index out of range) or a bad number (format
            // error).
            try
            {
                Do(a);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot: " + e.Message);
            }
            // Quit is checked after Do, so the command is still echoed, and Do treats it as a
            // no-op.
            if (a[0] == "quit") return;
        }
    }

    static void Do(string[] a)
    {
        switch (a[0])
        {
            case "load": Engine.LoadScene(a[1]); Settle(); break;
            case "screen": Screen.width = int.Parse(a[1]); Screen.height = int.Parse(a[2]); break;
            case "wait": Run(F(a[1])); break;
            case "click": Click(a[1]); break;
            case "joystick": Joystick(F(a[1]), F(a[2])); break;
            // Touch with fewer than two coordinates clears all touches. Otherwise it sets exactly
            // one touch at (X, Y).
            case "touch": Input.touches = a.Length < 3 ? new Touch[0] : new[] { new Touch { position = new Vector2(F(a[1]), F(a[2])) } }; break;
            case "drag": Drag(a[1], F(a[2]), F(a[3])); break;
            case "show": Show(); break;
            case "quit": break;
            default: Console.WriteLine("commands: load NAME | screen W H | wait S | click NAME | joystick X Y | touch [X Y] | drag NAME DX DY | show | quit"); break;
        }
    }

    static void Run(float seconds)
    {
        // Runs 30 frames per simulated second. "wait 1.5" gives 45 frames; "wait 0.01" rounds 0.3
        // down to 0 frames; Settle's 0.1 gives 3.
        for (int i = (int)Math.Round(seconds * 30); i > 0; i--) Engine.Frame();
    }

    /// <summary>A load or a click is followed by 0.1 s of frames, so that what it started has started.</summary>
    static void Settle() { Run(0.1f); }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The active object of that name, or of that path a/b.</summary>
    static GameObject Find(string path)
    {
        string[] p = path.Split('/');
        // Matches from the last path segment upward. "a/b" finds an active object named b whose
        // parent is named a, at any depth. The first such object in Engine.objects order wins.
        GameObject go = Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, p, p.Length - 1));
        if (go == null) Console.WriteLine("no active " + path);
        return go;
    }

    static bool Matches(Transform t, string[] p, int i)
    {
        // Succeeds once the first segment has matched. It fails when a segment needs a parent and
        // the transform has none.
        return t != null && t.name == p[i] && (i == 0 || Matches(t.parent, p, i - 1));
    }

    static void Click(string name)
    {
        GameObject go = Find(name);
        if (go == null) return;
        // If the object has no Button, GetComponent returns null and the call throws. Main reports
        // this as "cannot:".
        go.GetComponent<Button>().onClick.Invoke();
        Settle();
    }

    static void Joystick(float x, float y)
    {
        // First throws when the scene has no ETCJoystick, and Main reports that as "cannot:".
        ETCJoystick joystick = UnityEngine.Object.FindObjectsOfType<ETCJoystick>().First();
        var rect = joystick.GetComponent<RectTransform>();
        // X and Y are in joystick radii. With sizeDelta.x 200, "joystick 1 0" presses 100 pixels
        // right of the stick's position. "joystick 0 0" releases it.
        var e = new PointerEventData { position = (Vector2)rect.position + new Vector2(x, y) * (rect.sizeDelta.x / 2) };
        if (x == 0 && y == 0) joystick.OnPointerUp(e);
        else joystick.OnPointerDown(e);
    }

    static void Drag(string name, float dx, float dy)
    {
        GameObject go = Find(name);
        if (go == null) return;
        var e = new PointerEventData();
        // Begins the drag, then moves the mouse in ten equal steps, so the total move is exactly
        // (dx, dy). Each step runs a frame before OnDrag, then the drag is ended. The same event
        // object is passed to every handler.
        foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
        Engine.Frame();
        for (int i = 0; i < 10; i++)
        {
            Input.mousePosition += new Vector3(dx, dy) / 10;
            Engine.Frame();
            foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(e);
        }
        foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
        Engine.Frame();
    }

    /// <summary>Each active object by its path, with what it shows.</summary>
    static void Show()
    {
        // Starts only from active root objects. The list is copied with ToArray first, so the
        // printing works on a fixed set.
        foreach (GameObject go in Engine.objects.Where(g => g.transform.parent == null && g.activeSelf).ToArray()) Print(go.transform, "");
    }

    static void Print(Transform t, string path)
    {
        path += t.name;
        var s = new StringBuilder(path);
        GameObject go = t.gameObject;
        Text text = go.GetComponent<Text>();
        if (text) s.Append(" \"" + text.text + "\"");
        Image image = go.GetComponent<Image>();
        if (image && image.sprite) s.Append(" [" + image.sprite.name + "]");
        // The fill is printed only when it is not 1, to at most two decimals, such as fill=0.25.
        if (image && image.fillAmount != 1) s.Append(" fill=" + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        RawImage raw = go.GetComponent<RawImage>();
        if (raw && raw.texture) s.Append(" [" + raw.texture.name + "]");
        Animator anim = go.GetComponent<Animator>();
        // Lists the animator's true bools followed by its trigger, with nulls dropped, joined by
        // commas. For example: anim=Run,Jump.
        string states = anim ? string.Join(",", anim.bools.Where(b => b.Value).Select(b => b.Key).Append(anim.trigger).Where(x => x != null)) : "";
        if (states != "") s.Append(" anim=" + states);
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio && audio.isPlaying)
            s.Append(" audio=" + audio.clip + (audio.loop ? " loop" : "") + " vol=" + audio.volume.ToString(CultureInfo.InvariantCulture));
        ParticleSystem particle = go.GetComponent<ParticleSystem>();
        if (particle && particle.isPlaying) s.Append(" particle");
        Light light = go.GetComponent<Light>();
        if (light && light.enabled) s.Append(" light");
        GridLayoutGroup grid = go.GetComponent<GridLayoutGroup>();
        if (grid) s.Append(" cell=" + grid.cellSize + " spacing=" + grid.spacing + " padding=" + grid.padding.left + "," + grid.padding.top);
        if (t is RectTransform rect && rect.sizeDelta.magnitude > 0) s.Append(" size=" + rect.sizeDelta);
        if (t.localScale != Vector3.one) s.Append(" scale=" + t.localScale);
        // Position and rotation are world values. They are omitted when zero, and scale when it is
        // one.
        if (t.position != Vector3.zero) s.Append(" pos=" + t.position);
        if (t.eulerAngles != Vector3.zero) s.Append(" rot=" + t.eulerAngles);
        Console.WriteLine(s);
        // Recurses only into children that are active themselves, building the path with "/" as
        // Find expects it.
        foreach (Transform c in t) if (c.gameObject.activeSelf) Print(c, path + "/");
    }
}
