// Does Unity's part for the game's scripts: builds each scene's objects and wires their fields as
// the scene would, sends Unity's messages each frame, and reads commands, one a line, from
// standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Name of the scene last loaded; it stays empty until the first successful Load, and Find puts
    /// it in its error text.
    /// </summary>
    public static string Scene = "";
    /// <summary>
    /// Every object of the current scene, in creation order; Find returns the first match by name,
    /// so a duplicate name hides the later object.
    /// </summary>
    public static List<GameObject> Objects = new();
    /// <summary>
    /// Scripts that have already had Awake or Start; a script is added before its message is sent,
    /// so each script gets each message at most once.
    /// </summary>
    static HashSet<MonoBehaviour> awoken = new(), started = new();
    /// <summary>
    /// Members also reaches non-public methods, so a private Update or Awake is still called;
    /// Fields takes only public fields declared on the script's own type, so inherited ones such as
    /// enabled or name are neither wired nor printed.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    const BindingFlags Fields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    static void Main()
    {
        string line;
        // Input ends at end of stream; each line is run on its own, and an error in one does not
        // stop the next.
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless and turns a blank line into an empty
        // array, which FirstOrDefault maps to null and the null case ignores.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The when guards check the word count, so "scene" with no name, or "frame 1 2", falls
            // through to the unknown-command error.
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "scene" when words.Length == 2: Load(words[1]); break;
                // A count of zero or less runs no frame; a count that is not a number throws
                // FormatException, which the catch below prints.
                case "frame" when words.Length == 2: for (int n = int.Parse(words[1]); n > 0; n--) Frame(); break;
                case "click" when words.Length == 3: Click(Find(words[1]), words[2]); break;
                case "show" when words.Length == 2: Find(words[1]).SetActive(true); break;
                case "set" when words.Length == 3: Set(words[1], words[2]); break;
                case "state" when words.Length == 1: State(); break;
                default: throw new ArgumentException("unknown command: " + line);
            }
            // A scene asked for during this command, such as by a clicked button, loads before the
            // next command is read, so a test can check Host.Scene right after the click.
            if (SceneManager.requested != null)
                Load(SceneManager.requested);
        }
        catch (Exception e)
        {
            // Only the message is printed and nothing is rethrown, so a failed command leaves the
            // earlier state and shows up in tests only as a later assert.
            Console.WriteLine(e.Message);
        }
    }

    public static GameObject Find(string name) =>
        Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name + " in " + Scene);

    /// <summary>
    /// Clears the request first so it is not loaded again; a name outside the list throws before
    /// anything changes, so the old scene stays loaded.
    /// </summary>
    static void Load(string name)
    {
        SceneManager.requested = null;
        if (!new[] { "MainMenu", "LevelSelection", "CharachterSelection", "GamePlay" }.Contains(name))
            throw new ArgumentException("Scene '" + name + "' is not in the build");
        Scene = name;
        // Pending Invokes go with the old objects, so a delayed call never reaches a script that
        // is no longer in the scene; PlayerPrefs, Time and the static classes carry over.
        Objects.Clear();
        MonoBehaviour.Invokes.Clear();
        // Only these two scenes get objects; MainMenu and LevelSelection load empty.
        if (name == "CharachterSelection")
        {
            Add<CharachterSelectionUI>(Make("CharachterSelectionUI"));
            Add<CashDisplay>(Make("CashDisplay"));
            // Hide finds these by name, so Add must come first: an array field yields names such
            // as Charachters0 to Charachters5, and Charachters0 is left shown.
            Hide("Charachters1", "Charachters2", "Charachters3", "Charachters4", "Charachters5",
                "CharcterLockedInst", "Lock", "PriceTag", "UnlockButton", "NotEnoughCashInst");
        }
        else if (name == "GamePlay")
        {
            // ButtonController goes first because its fields create the objects that the Find
            // calls below put the other scripts and Images on.
            Add<ButtonController>(Make("ButtonController"));
            Add<CashDisplay>(Find("CashDisplay"));
            Add<CashAwarded>(Find("CashAwardedInst"));
            Add<TruckControls>(Find("Accelerator"));
            foreach (string image in new[] { "JoystickBackGround", "JoyStickKnob", "JumpStick" })
                Find(image).AddComponent<Image>();
            Add<TouchControlScript>(Make("TouchControlScript"));
            Add<SmoothFollowCS>(Make("Camera"));
            for (int i = 0; i < 6; i++)
            {
                Find("players" + i).AddComponent<HeroCtrl>();
                // Pivots are 10 apart on x, so hero 2's pivot is at (20, 1, 0) and its rotatingCam
                // 3 higher and 6 behind at (20, 4, -6).
                Find("playersPivots" + i).transform.position = new Vector3(i * 10, 1, 0);
                Find("rotatingCam" + i).transform.position = new Vector3(i * 10, 4, -6);
                // Players and their cameras start hidden, so the chosen one can only be shown by a
                // script.
                Hide("players" + i, "rotatingCam" + i);
            }
            Hide("PauseScreenOnFoot", "PauseScreenInCar", "LevelCompleteScreen", "CashAwardedInst");
        }
        // Only objects active now get Awake; a hidden object gets it in the first Frame after it
        // is shown, and ToList keeps objects made during Awake from breaking the loop.
        foreach (GameObject o in Objects.Where(o => o.activeSelf).ToList())
            Awake(o);
    }

    static GameObject Make(string name)
    {
        GameObject o = new GameObject(name);
        Objects.Add(o);
        return o;
    }

    static void Hide(params string[] names)
    {
        foreach (string name in names)
            Find(name).SetActive(false);
    }

    // Adds a script and fills its fields as the scene does: an object of the field's name, six by
    // index for an array, and a Text on the script's own object.
    static void Add<T>(GameObject o) where T : MonoBehaviour, new()
    {
        T script = o.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(Fields))
        {
            if (f.FieldType == typeof(GameObject))
                f.SetValue(script, Objects.FirstOrDefault(x => x.name == f.Name) ?? Make(f.Name));
            else if (f.FieldType == typeof(GameObject[]))
                f.SetValue(script, Enumerable.Range(0, 6).Select(i => Make(f.Name + i)).ToArray());
            else if (f.FieldType == typeof(Text))
                f.SetValue(script, o.AddComponent<Text>());
        }
    }

    /// <summary>
    /// Snapshot of enabled scripts on active objects; Frame takes a new one for each pass, so an
    /// object hidden during Update gets no LateUpdate that frame.
    /// </summary>
    static IEnumerable<MonoBehaviour> Scripts() =>
        Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

    static void Awake(GameObject o)
    {
        // Sent to every script on the object, even disabled ones, as Unity does for Awake.
        foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>())
            if (awoken.Add(s))
                Send(s, "Awake");
    }

    static void Frame()
    {
        // Requests made during the previous frame's LateUpdate or by a command load here, before
        // this frame's time advances.
        if (SceneManager.requested != null)
            Load(SceneManager.requested);
        // With timeScale 1 each frame adds 1/60 s; with timeScale 0 deltaTime is 0 and Time.time
        // stands still, so Invokes wait out a pause.
        Time.deltaTime = Time.timeScale / 60f;
        Time.time += Time.deltaTime;
        foreach (GameObject o in Objects.Where(o => o.activeSelf).ToList())
            Awake(o);
        foreach (MonoBehaviour s in Scripts())
            if (started.Add(s))
                Send(s, "Start");
        foreach (MonoBehaviour s in Scripts())
            Send(s, "Update");
        // A call fires on the first frame whose Time.time reaches its due time, after Update and
        // before LateUpdate; it is removed before it runs, so a call that schedules itself again
        // is kept for a later frame.
        foreach (var due in MonoBehaviour.Invokes.Where(i => i.time <= Time.time).ToList())
        {
            MonoBehaviour.Invokes.Remove(due);
            Send(due.target, due.method);
        }
        foreach (MonoBehaviour s in Scripts())
            Send(s, "LateUpdate");
    }

    // Calls a script's method by name; an exception in it is printed as Unity's console does.
    static bool Send(MonoBehaviour s, string method)
    {
        // Only parameterless methods are looked up; when the script has none of that name, nothing
        // is called and false is returned.
        MethodInfo m = s.GetType().GetMethod(method, Members, Type.EmptyTypes);
        try
        {
            m?.Invoke(s, null);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
        // True means the method exists, even if it threw.
        return m != null;
    }

    static void Click(GameObject o, string method)
    {
        // ToList forces Send on every script before Contains runs, so all scripts with the method
        // are called, not just the first.
        if (!o.GetComponents<MonoBehaviour>().Select(s => Send(s, method)).ToList().Contains(true))
            throw new ArgumentException("no " + method + " on " + o.name);
    }

    static void Set(string name, string value)
    {
        string[] parts = name.Split('.');
        // A name without a dot is a PlayerPrefs key, so "set Cash 10" stores 10.
        if (parts.Length == 1)
        {
            PlayerPrefs.SetInt(name, int.Parse(value));
            return;
        }
        // A first part that names a type in the game's assembly sets its static field with a null
        // target, as in "set StaticVariables.levelId 2"; otherwise it names an object, and the
        // first script there with that public field is used, as in "set Accelerator.brake True".
        Type statics = typeof(StaticVariables).Assembly.GetType(parts[0]);
        object target = statics == null ? Find(parts[0]).GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetField(parts[1]) != null) : null;
        FieldInfo f = (statics ?? target?.GetType())?.GetField(parts[1]) ?? throw new ArgumentException("no field " + name);
        // ChangeType turns the text into the field's type, so "True" becomes a bool and "14.995" a
        // float.
        f.SetValue(target, Convert.ChangeType(value, f.FieldType));
    }

    static void State()
    {
        // PlayerPrefs are read with the same keys the game uses, so unsaved keys print 0.
        Console.WriteLine($"scene {Scene}, timeScale {Time.timeScale}, Cash {PlayerPrefs.GetInt(StaticVariables.Cash)}, CharPrefs0-5 " +
            string.Join(" ", Enumerable.Range(0, 6).Select(i => PlayerPrefs.GetInt(StaticVariables.CharPrefs + i))));
        foreach (Type t in new[] { typeof(StaticVariables), typeof(StaticVariables1) })
            Console.WriteLine(t.Name + ": " + string.Join(", ", t.GetFields().Select(f => f.Name + " " + f.GetValue(null))));
        foreach (GameObject o in Objects)
        {
            var parts = new List<string> { o.name, o.activeSelf ? "active" : "inactive" };
            parts.AddRange(o.GetComponents<Text>().Select(t => "text \"" + t.text + "\""));
            parts.AddRange(o.GetComponents<Image>().Select(i => "image " + (i.enabled ? "on" : "off")));
            foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>())
                parts.AddRange(s.GetType().GetFields(Fields).Select(f => f.Name + " " + Show(f.GetValue(s))));
            // Heading is the y Euler angle to one decimal.
            parts.Add("at " + o.transform.position + " heading " + o.transform.eulerAngles.y.ToString("F1"));
            Console.WriteLine(string.Join(", ", parts));
        }
    }

    /// <summary>
    /// An array prints its members' names, any engine object its name, and null as "none".
    /// </summary>
    static string Show(object value) => value switch
    {
        GameObject[] all => "[" + string.Join(" ", all.Select(o => o.name)) + "]",
        UnityEngine.Object o => o.name,
        _ => value?.ToString() ?? "none",
    };
}
