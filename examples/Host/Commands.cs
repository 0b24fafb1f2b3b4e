// The example host's commands: what a user does on the phone (taps, button presses, drags, typed
// text, held keys) and what the Android side sends, delivered to the screen one line at a time.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Run is the single entry point: it splits one line into words and dispatches to a handler.
/// Handlers report bad input by throwing HostError, which Run prints as an "error:" line. Most
/// handlers end by stepping one frame so the engine sees the change; TypeText and Send do not.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Run catches only this exception; any other exception a handler throws reaches Run's caller.
    /// </summary>
    class HostError : Exception { public HostError(string message) : base(message) { } }

    public static void Run(string line)
    {
        // Empty entries are dropped, so runs of spaces collapse. "tap  Start   Button" gives tap,
        // Start, Button, and Rest rejoins the last two as "Start Button". A name that holds two
        // spaces in a row can therefore never be matched.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                // frames N steps N frames; N must be a whole number from 0 up.
                case "frames": Frames(Count(w, 1)); break;
                case "key": Key(w); break;
                // With no object, tap hits the screen centre. Otherwise every word after tap forms
                // one spec, so names with spaces work here.
                case "tap": Tap(w.Length > 1 ? Find(Rest(w, 1)) : null); break;
                case "click": Click(w); break;
                // drag, and the first word of type and send, take one word each, so those specs
                // cannot name an object whose name or path holds a space.
                case "drag": Drag(Find(Arg(w, 1)), Find(Arg(w, 2))); break;
                // With nothing after the field, Rest gives an empty string and the label's text is
                // cleared.
                case "type": TypeText(Find(Arg(w, 1)), Rest(w, 2)); break;
                case "send": Send(w); break;
                case "show": Console.WriteLine(Show(Find(Rest(w, 1)))); break;
                // Levels are added by name in Screens.Register.
                case "load": Application.LoadLevel(Arg(w, 1)); break;
                default: throw new HostError("unknown command '" + w[0] + "'");
            }
        }
        catch (HostError e)
        {
            // The error is printed and Run returns normally, so the caller can go on with the next
            // line.
            Console.WriteLine("error: " + e.Message);
        }
    }

    static string Arg(string[] w, int i)
    {
        if (i >= w.Length) throw new HostError("'" + w[0] + "' needs more words");
        return w[i];
    }

    /// <summary>
    /// Past the end this gives an empty string, not an error.
    /// </summary>
    static string Rest(string[] w, int i) { return string.Join(" ", w.Skip(i)); }

    static int Count(string[] w, int i)
    {
        // "3" gives 3 and "0" gives 0, which runs no frames; "-1" and "x" throw.
        if (!int.TryParse(Arg(w, i), out int n) || n < 0) throw new HostError("'" + w[i] + "' is not a count");
        return n;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) PlayerLoop.Step();
    }

    static void Key(string[] w)
    {
        // Case is ignored, so "key space 5" and "key Space 5" give the same key.
        if (!Enum.TryParse(Arg(w, 1), true, out KeyCode key) || key == KeyCode.None) throw new HostError("unknown key '" + w[1] + "'");
        int n = Count(w, 2);
        // The key stays down for exactly the n frames between press and release; with n = 0 it is
        // pressed and released with no frame between.
        Input.PressKey(key);
        Frames(n);
        Input.ReleaseKey(key);
    }

    static void Tap(GameObject widget)
    {
        UICamera.hoveredObject = widget;
        // The click lands at the widget's transform position. With no widget it lands at the
        // screen centre, e.g. (400, 300, 0) on an 800 by 600 screen.
        Input.Click(widget != null ? widget.transform.position : new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        Frames(1);
    }

    /// <summary>click OBJECT Script.Method: the widget is pressed and the handler wired to it runs.</summary>
    static void Click(string[] w)
    {
        // Everything between the first and last words is the object spec.
        if (w.Length < 3) throw new HostError("'click' needs an object and Script.Method");
        // For "click Start Button MainButtonScript.OnStart" the handler splits into
        // MainButtonScript and OnStart, and the object spec is "Start Button".
        string[] handler = w[w.Length - 1].Split('.');
        GameObject widget = Find(string.Join(" ", w.Skip(1).Take(w.Length - 2)));
        // A handler without exactly one dot gives a null type. The ?. then skips the whole
        // GetMethod call, handler[1] included, and the code ends in the "no handler" error instead
        // of an index error.
        Type type = handler.Length == 2 ? ScriptType(handler[0]) : null;
        // Only a parameterless instance method, public or not, qualifies; static handlers and ones
        // taking arguments are not found.
        MethodInfo method = type?.GetMethod(handler[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (method == null) throw new HostError("no handler '" + w[w.Length - 1] + "'");
        // Only the first instance returned is called; any others on screen are skipped.
        UnityEngine.Object script = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
        if (script == null) throw new HostError("no active " + type.Name + " on this screen");
        // The handler gets no arguments, so the widget is put on the current touch before it runs.
        UICamera.currentTouch.current = widget;
        // An exception inside the handler arrives wrapped in TargetInvocationException. Only its
        // inner exception is logged, and the frame below still steps.
        try { method.Invoke(script, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        Frames(1);
    }

    static Type ScriptType(string name)
    {
        // Assembly.GetType needs the namespace-qualified name and gives null when the type is
        // absent. The assembly of MainButtonScript is searched first, so its type wins when both
        // define the name.
        return typeof(MainButtonScript).Assembly.GetType(name) ?? typeof(UILabel).Assembly.GetType(name);
    }

    /// <summary>The NGUI events of a drag: press, move, release over the surface.</summary>
    static void Drag(GameObject item, GameObject surface)
    {
        // The touch and hover state is in place before OnPress and OnDrag run.
        UICamera.currentTouch.current = item;
        // The move is always (20, 0), whatever the distance between item and surface.
        UICamera.currentTouch.totalDelta = new Vector2(20, 0);
        UICamera.hoveredObject = surface;
        // Press, drag and release reach the item with no frame between them; a frame runs only
        // after the release.
        item.SendMessage("OnPress", true);
        item.SendMessage("OnDrag", new Vector2(20, 0));
        item.SendMessage("OnPress", false);
        Frames(1);
    }

    static void TypeText(GameObject field, string text)
    {
        // Only the label text changes; no input events are sent and no frame is stepped.
        UILabel label = field.GetComponent<UILabel>();
        if (label == null) throw new HostError(field.name + " has no UILabel");
        label.text = text;
    }

    static void Send(string[] w)
    {
        GameObject target = Find(Arg(w, 1));
        // With four or more words, everything after the message name goes as one string: "send
        // UIRoot Show a b" passes "a b". With exactly three words no argument is passed, and with
        // two, Arg(w, 2) throws.
        if (w.Length > 3) target.SendMessage(Arg(w, 2), Rest(w, 3));
        else target.SendMessage(Arg(w, 2));
    }

    /// <summary>
    /// A name or path as GameObject.Find takes it (inactive objects too), or NAME@x,y for the active
    /// object of that name at local position (x, y), optionally followed by /CHILD.
    /// </summary>
    public static GameObject Find(string spec)
    {
        // All GameObjects are gathered once, inactive ones included, for both kinds of spec.
        GameObject[] all = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().ToArray();
        GameObject found;
        int at = spec.IndexOf('@');
        if (at >= 0)
        {
            // Only the first '/' after the position splits off a child:
            // "ChangjingItem1@0,-40/Label" gives "0,-40" and "Label".
            string[] rest = spec.Substring(at + 1).Split('/', 2);
            string[] xy = rest[0].Split(',');
            // Invariant culture keeps '.' as the decimal point on any locale; ',' always separates
            // x from y.
            if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                throw new HostError("'" + spec + "' is not NAME@x,y");
            string name = spec.Substring(0, at);
            // Local x and y must each match within 0.01, and z is ignored. Only active objects
            // count, and the first match in gathered order wins.
            found = all.FirstOrDefault(go => go.name == name && go.activeInHierarchy
                && Mathf.Abs(go.transform.localPosition.x - x) < 0.01f && Mathf.Abs(go.transform.localPosition.y - y) < 0.01f);
            // A missing child gives null, which ends in the "no object" error below.
            if (found != null && rest.Length > 1) found = found.transform.FindChild(rest[1])?.gameObject;
        }
        else
        {
            string[] path = spec.Split('/', 2);
            // GameObject.Find gets the whole spec first. If it finds nothing, each gathered object
            // named like the first segment is tried in turn. The first one that yields a non-null
            // object (itself, or its child at the rest of the path) is taken.
            found = GameObject.Find(spec) ?? all.Where(go => go.name == path[0])
                .Select(go => path.Length > 1 ? go.transform.FindChild(path[1])?.gameObject : go).FirstOrDefault(go => go != null);
        }
        if (found == null) throw new HostError("no object '" + spec + "'");
        return found;
    }

    /// <summary>
    /// Adding 0f turns -0 into +0, so nothing prints as "-0". At most three decimals stay: 1.23456
    /// prints "1.235" and 2 prints "2".
    /// </summary>
    static string F(float f) { return (f + 0f).ToString("0.###", CultureInfo.InvariantCulture); }

    static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }

    /// <summary>One line: active state, positions, rotation, scale and what the object shows.</summary>
    public static string Show(GameObject go)
    {
        // This base part is always present; each component found below appends its own field, e.g.
        // a UISprite at half fill adds " fill=0.5".
        string s = go.name + ": active=" + go.activeInHierarchy + " local=" + V(go.transform.localPosition)
            + " world=" + V(go.transform.position) + " rotation=" + V(go.transform.rotation.eulerAngles)
            + " scale=" + V(go.transform.localScale);
        UILabel label = go.GetComponent<UILabel>();
        if (label != null) s += " text=\"" + label.text + "\"";
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null) s += " fill=" + F(sprite.fillAmount);
        Camera camera = go.GetComponent<Camera>();
        if (camera != null) s += " fov=" + F(camera.fieldOfView) + " rect=(" + F(camera.rect.x) + ", " + F(camera.rect.y)
            + ", " + F(camera.rect.width) + ", " + F(camera.rect.height) + ") size=" + F(camera.orthographicSize);
        UIButton button = go.GetComponent<UIButton>();
        if (button != null) s += " enabled=" + button.isEnabled;
        Rigidbody body = go.GetComponent<Rigidbody>();
        if (body != null) s += " drag=" + F(body.drag) + " velocity=" + V(body.velocity);
        Animator animator = go.GetComponent<Animator>();
        if (animator != null) s += " animation=" + animator.stateName;
        AIPath path = go.GetComponent<AIPath>();
        if (path != null) s += " aipath=" + path.enabled;
        return s;
    }
}
