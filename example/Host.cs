// The console host: it plays Unity's part for the game's scripts. It registers the build list,
// loads scene 0 and turns typed lines into frames, touches, drags and button presses.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // Start runs once before any command, so the scene it loads is in place when the first
        // line arrives. Commands then run one at a time until standard input ends.
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Reads the options, registers the scenes and loads scene 0, as the app does at launch.</summary>
    public static void Start(string[] args)
    {
        // Options come in name-value pairs. The loop stops before a lone trailing word, and names
        // other than these two are skipped. Both are applied before the scenes are registered and
        // loaded, so scripts that read the language or draw random numbers at load already see
        // them.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // Enum.Parse and int.Parse throw on a value they cannot read, which ends Start before
            // any scene is loaded.
            if (args[i] == "--language") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]);
            if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[i + 1]));
        }
        Scenes.Register();
        SceneManager.LoadNow(0);
        // One Engine.Step follows the load, as the scene command also does, so the first command
        // meets a scene that has already been stepped once.
        Engine.Step();
    }

    /// <summary>
    /// InvariantCulture keeps '.' as the decimal point whatever the machine's locale, so "0.5"
    /// means one half everywhere.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }

    /// <summary>
    /// Only active objects count. Of several active objects with one name, the first in
    /// Engine.Objects wins, and null means there is none.
    /// </summary>
    static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    /// <summary>Runs one command line; an unknown command or name prints one line saying so.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the argument positions. A
        // line whose first word starts with # is treated as a comment.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "wait":
                // Seconds become steps at 30 per second: "wait 1.5" gives RoundToInt(45) = 45
                // steps, and "wait 0.01" rounds to 0 and steps nothing.
                Frames(Mathf.RoundToInt(Number(w[1]) * 30));
                break;
            case "tap":
                // A tap is a swipe that starts and ends at one point over 0 seconds, so it is one
                // Began step followed by one Ended step.
                Swipe(Number(w[1]), Number(w[2]), Number(w[1]), Number(w[2]), 0f);
                break;
            case "swipe":
                // Without a sixth word the swipe lasts 0.3 seconds, which rounds to 9 Moved steps.
                Swipe(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), w.Length > 5 ? Number(w[5]) : 0.3f);
                break;
            case "drag":
                Drag(w[1], Number(w[2]), Number(w[3]));
                break;
            case "click":
                Click(w[1]);
                break;
            case "scene":
                SceneManager.LoadNow(int.Parse(w[1]));
                Engine.Step();
                break;
            case "show":
                Show();
                break;
            case "pos":
                var go = Named(w[1]);
                Console.WriteLine(go == null ? "unknown object " + w[1] : w[1] + " " + go.transform.position + " scale " + go.transform.lossyScale);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.All) Console.WriteLine(pref.Key + "=" + pref.Value);
                break;
            default:
                Console.WriteLine("unknown command " + w[0]);
                break;
        }
    }

    /// <summary>One finger: down at the start, moving to the end over the given seconds, then lifted.</summary>
    static void Swipe(float x1, float y1, float x2, float y2, float seconds)
    {
        // Steps use the same 30-per-second rate as wait. When they round to 0 the Moved loop is
        // skipped, so the divisions by steps never run.
        int steps = Mathf.RoundToInt(seconds * 30);
        var touch = new Touch { fingerId = 0, position = new Vector2(x1, y1), phase = TouchPhase.Began };
        Input.touches = new[] { touch };
        Engine.Step();
        for (int i = 1; i <= steps; i++)
        {
            touch.deltaPosition = new Vector2((x2 - x1) / steps, (y2 - y1) / steps);
            // Position is interpolated from the start rather than summed from deltas. For "swipe
            // 100 200 400 200" with 9 steps, step 3 sits at x = 100 + 300*3/9 = 200, and every
            // delta is 300/9 ≈ 33.3.
            touch.position = new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
            touch.phase = TouchPhase.Moved;
            Input.touches = new[] { touch };
            Engine.Step();
        }
        touch.deltaPosition = new Vector2(0, 0);
        touch.phase = TouchPhase.Ended;
        Input.touches = new[] { touch };
        Engine.Step();
        // Clearing the touches after the Ended step keeps the lifted finger from being seen again
        // on later steps.
        Input.touches = new Touch[0];
    }

    static void Drag(string name, float x, float y)
    {
        var go = Named(name);
        if (go == null) { Console.WriteLine("unknown object " + name); return; }
        Input.mousePosition = new Vector3(x, y, 0);
        // The drag handlers are called inside a callback given to Engine.Step, with a pointer
        // event at the same (x, y) the mouse position was just set to.
        Engine.Step(() =>
        {
            foreach (var handler in go.GetComponents<IDragHandler>()) handler.OnDrag(new PointerEventData { position = new Vector2(x, y) });
        });
    }

    static void Click(string name)
    {
        // Searches every active object of that name for the first one carrying a Button, so a
        // same-named object without one does not hide the button.
        var button = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) { Console.WriteLine("no button " + name); return; }
        if (!button.interactable) { Console.WriteLine(name + " is not interactable"); return; }
        // As with the drag, the click is handed to Engine.Step instead of being invoked between
        // steps.
        Engine.Step(button.onClick.Invoke);
    }

    static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.buildIndex + " " + scene.name);
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            foreach (var c in o.GetComponents<Component>())
            {
                if (c is Text text) Console.WriteLine("text " + o.name + ": " + text.text + (text.font == null ? "" : " [" + text.font.name + " " + text.fontSize + "]"));
                if (c is TextMeshProUGUI tmp) Console.WriteLine("text " + o.name + ": " + tmp.text);
                if (c is Image image) Console.WriteLine("image " + o.name + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                // Audio is listed only while it plays. Fill amounts and volumes print with two
                // decimals and a '.' point.
                if (c is AudioSource audio && audio.isPlaying) Console.WriteLine("audio " + o.name + ": " + audio.volume.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }
        foreach (var label in GUI.labels) Console.WriteLine("label " + label);
    }
}
