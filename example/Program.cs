// The host's part: boots what the engine would, runs frames, and reads commands from standard
// input, one a line, in place of the engine's input, inspector and renderer.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Boot();
        Console.WriteLine("ready: tick [n] [dt] | new <path> | add <path> <Component> | set <path> <Component> <field> <value> | load <Resources path> | click <path> | press <path> true|false | show [path] | quit");
        string line;
        // The loop body is empty: ReadLine returns null at the end of input, and the && stops
        // reading as soon as Execute reports quit.
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
    }

    /// <summary>What the engine does before the first frame.</summary>
    public static GameServer.Server Server;

    /// <summary>
    /// Steps run in this order: the local game server and URLs are set up, LuaFramework.Util.State
    /// is touched, the Data object and the UI root are created, GzLogic.StartGame runs, and then
    /// one frame with a dt of 0 is run.
    /// </summary>
    public static void Boot()
    {
        // A server starts only when none is running and no HTTP URL is set. A second Boot call, or
        // a preset NetConfig.HttpUrl, leaves networking as it is.
        if (Server == null && NetConfig.HttpUrl == string.Empty)
        {
            Server = GameServer.Server.Start();
            NetConfig.HttpUrl = Server.Url;
            WWW.HostMap["resource-host.example"] = new Uri(Server.Url).Authority;
            Console.WriteLine("game server on " + Server.Url);
        }
        // The property is read only for its side effect; the discard drops the value.
        _ = LuaFramework.Util.State;
        // DataManager's Awake runs when the component is added, so it subscribes to presses before
        // StartGame.
        new GameObject("Data").AddComponent<DataManager>();
        new GameObject(UIManager.UI_ROOT);
        GzLogic.StartGame();
        Engine.RunFrame(0f);
    }

    /// <summary>Runs one command; false once the user quits.</summary>
    public static bool Execute(string line)
    {
        // Empty entries are removed, so a run of spaces counts as one separator. Paths that hold
        // spaces are joined again by Rest.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // Any exception from a command is printed, and the loop goes on. This includes a missing
        // word, which makes words[n] throw, and a number or bool that will not parse.
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "tick":
                    // "tick 5 0.1" runs five frames of 0.1 s and sleeps 100 ms after each. With no
                    // arguments it runs one frame of 1/30 s and sleeps 33 ms. The invariant
                    // culture keeps "0.1" parsing the same in any locale.
                    int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                    float dt = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 1f / 30f;
                    for (int i = 0; i < frames; i++)
                    {
                        Engine.RunFrame(dt);
                        System.Threading.Thread.Sleep((int)(dt * 1000));
                    }
                    break;
                case "new":
                    // For "Canvas/Panel/Button", slash is 12: the new object is named Button and
                    // goes under Canvas/Panel. With no slash, slash is -1 and the word names a new
                    // root. A leading slash at index 0 also makes a root. The path is a single
                    // word.
                    int slash = words[1].LastIndexOf('/');
                    GameObject created = new GameObject(words[1].Substring(slash + 1));
                    if (slash > 0)
                    {
                        // Passing false keeps the new object's local position, rotation and scale,
                        // so it sits at its parent's origin.
                        created.transform.SetParent(Find(words[1].Substring(0, slash)).transform, false);
                    }
                    break;
                case "add":
                    Find(words[1]).AddComponent(Component(words[2]));
                    break;
                case "set":
                    // GetComponent takes the first component of that type. The value is every word
                    // after the field name, so "set a/b UILabel text hello world" passes "hello
                    // world". The resolver turns a path inside the value into an object through
                    // Find.
                    Component target = Find(words[1]).GetComponent(Component(words[2]));
                    string value = string.Join(" ", words, 4, words.Length - 4);
                    Prefab.SetMember(target, words[3], value, (path, type) => Prefab.Find(Find(path), string.Empty, type));
                    break;
                case "load":
                    GameObject prefab = Resources.Load<GameObject>(words[1]);
                    if (prefab == null)
                    {
                        throw new ArgumentException("no prefab " + words[1]);
                    }
                    // Naming the clone after the prefab drops the "(Clone)" suffix Unity adds, so
                    // later commands can use the prefab's own name.
                    UnityEngine.Object.Instantiate(prefab).name = prefab.name;
                    break;
                case "click":
                    UICamera.Tap(Find(Rest(words, 1, words.Length)));
                    break;
                case "press":
                    // The last word is the pressed state and must parse as true or false. The
                    // words in between form the path.
                    UICamera.Press(Find(Rest(words, 1, words.Length - 1)), bool.Parse(words[words.Length - 1]));
                    break;
                case "show":
                    // With no argument, every root's active tree is printed. With a path, only
                    // roots named like its first segment match, and printing starts at the object
                    // found at the full path.
                    foreach (GameObject root in Engine.Roots())
                    {
                        if (words.Length == 1 || root.name == words[1].Split('/')[0])
                        {
                            Show(words.Length == 1 ? root.transform : Find(Rest(words, 1, words.Length)).transform, 0);
                        }
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// <summary>Words from..to-1 joined again: a path may hold spaces.</summary>
    private static string Rest(string[] words, int from, int to)
    {
        return string.Join(" ", words, from, to - from);
    }

    /// <summary>The scene object at a path such as "root/child/leaf", active or not.</summary>
    public static GameObject Find(string path)
    {
        // A split limit of 2 keeps the rest of the path whole for Transform.Find, so
        // "UI/Panel/Button" gives the root "UI" and "Panel/Button". When roots share a name, the
        // first whose subtree holds the rest wins.
        string[] parts = path.Split('/', 2);
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name == parts[0])
            {
                Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (t != null)
                {
                    return t.gameObject;
                }
            }
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>
    /// Resolves a type by name through Prefab.FindType. Anything that is not a Component is
    /// rejected, so add and set report "no component" instead of failing inside AddComponent.
    /// </summary>
    private static Type Component(string name)
    {
        Type type = Prefab.FindType(name);
        if (type == null || !typeof(Component).IsAssignableFrom(type))
        {
            throw new ArgumentException("no component " + name);
        }
        return type;
    }

    /// <summary>Prints the active hierarchy, as the renderer would draw it.</summary>
    private static void Show(Transform t, int depth)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        Console.WriteLine(new string(' ', depth * 2) + t.name + Describe(t.gameObject));
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }

    /// <summary>
    /// Appends only facts that differ from the default. Position and rotation appear when they are
    /// not zero, and each label's text and sprite's name appears, with disabled ones marked hidden.
    /// A bare object at the origin gives an empty string.
    /// </summary>
    private static string Describe(GameObject go)
    {
        StringBuilder sb = new StringBuilder();
        if (go.transform.localPosition != Vector3.zero)
        {
            sb.Append(" at " + go.transform.localPosition);
        }
        if (go.transform.localEulerAngles != Vector3.zero)
        {
            sb.Append(" turned " + go.transform.localEulerAngles);
        }
        foreach (UILabel label in go.GetComponents<UILabel>())
        {
            sb.Append(" [label \"" + label.text + "\"" + (label.enabled ? "" : " hidden") + "]");
        }
        foreach (UISprite sprite in go.GetComponents<UISprite>())
        {
            sb.Append(" [sprite " + sprite.spriteName + (sprite.enabled ? "" : " hidden") + "]");
        }
        return sb.ToString();
    }
}
