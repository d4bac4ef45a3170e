// The start: loads the scene named by the first argument, else build scene 0, and runs it on
// commands typed one a line, doing the engine's part.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each scene's objects, components and the script fields that the editor sets, as a scene file
// would hold them (the scripts' own defaults stay).
public static class Scenes
{
    /// <summary>
    /// Replaces the scene list; a scene's place in it is its build index, so load is 0, platform 1
    /// and intro 2.
    /// </summary>
    public static void Build() => SceneManager.scenes = new()
    {
        ("load", () => Make("loader").AddComponent<loadscript>()),
        ("platform", Platform),
        ("intro", Intro),
    };

    /// <summary>
    /// Every object is registered with the engine as it is built; objects made with active false
    /// are skipped by Find, FindGameObjectWithTag and the frame loop until shown.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged", int layer = 0)
    {
        var made = new GameObject(name) { tag = tag, layer = layer };
        made.SetActive(active);
        return made;
    }

    static void Platform()
    {
        GUIScript gui = Make("Canvas").AddComponent<GUIScript>();
        (gui.pause, gui.restart, gui.exit, gui.Continue) = (Make("pause", false), Make("restart", false), Make("exit", false), Make("Continue", false));
        (gui.start, gui.img) = (Make("start"), Make("img"));
        (gui.Highscore, gui.topscore) = (Make("Highscore").AddComponent<Text>(), Make("topscore").AddComponent<Text>());
        GameObject points = Make("points", tag: "points");
        points.AddComponent<TextMesh>().text = "0";
        points.AddComponent<MeshRenderer>();

        GameObject bike = Make("bike");
        bike.AddComponent<Rigidbody2D>();
        bike.AddComponent<AudioSource>();
        bike.AddComponent<WheelJoint2D>();
        bike.AddComponent<WheelJoint2D>();
        // The mask 1 << 8 is 256, which selects layer 8, the layer the ground is put on below.
        bikeer rider = bike.AddComponent<bikeer>();
        (rider.speed, rider.point, rider.Raduis, rider.layer) = (5, bike.transform, 0.5f, 1 << 8);
        Make("ground", layer: 8).AddComponent<Collider2D>();
        Make("wheel", tag: "wheel").AddComponent<Collider2D>();
        Make("front").AddComponent<Collider2D>();
        Make("boady").AddComponent<Collider2D>();

        GameObject platform = Make("platform");
        platfromManagerScript manager = platform.AddComponent<platfromManagerScript>();
        (manager.ramp, manager.platform) = (Make("ramp"), platform);
        manager.obstacle = new[] { Make("obstacle1"), Make("obstacle2"), Make("obstacle3") };

        GameObject coin = Make("coin");
        coin.AddComponent<coinsScript>();
        coin.AddComponent<SpriteRenderer>();

        TnTBox tnt = Make("tnt").AddComponent<TnTBox>();
        tnt.box = new[] { Make("crate1"), Make("crate2"), Make("crate3") };
        // Each crate gets an Animator; tnt.anim is then set to a new array of three empty slots,
        // one per crate.
        foreach (GameObject crate in tnt.box)
        {
            crate.AddComponent<Animator>();
        }
        (tnt.anim, tnt.bike) = (new Animator[3], bike);

        Make("Main Camera").AddComponent<CAMERA>().target = bike.transform;
        Make("ads").AddComponent<adsManager>();
        Make("audio").AddComponent<audioManager>().sounds = new[] { Make("coins").AddComponent<AudioSource>(), Make("bomb").AddComponent<AudioSource>() };
    }

    static void Intro()
    {
        Make("intro").AddComponent<inro>();
        GameObject box = Make("box");
        box.AddComponent<box>();
        GameObject platform = Make("platform");
        GameObject sphere = Make("sphere");
        // The sphere's ene field refers to its own object, and the spawner's ene field refers to
        // the same sphere.
        sphere.AddComponent<sphere>().ene = sphere;
        Make("spawner").AddComponent<generateenemy>().ene = sphere;
        lineScript line = Make("line").AddComponent<lineScript>();
        (line.line, line.pos1, line.pos2) = (line.gameObject.AddComponent<LineRenderer>(), box, platform);
        Make("Main Camera").AddComponent<CAMERA>().target = box.transform;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Build();
        // LoadScene only records the choice; the first frame swaps the scene in and runs Awake and
        // Start. A name not in the list gives index -1, which makes that frame throw out of Main.
        if (args.Length > 0) SceneManager.LoadScene(args[0]); else SceneManager.LoadScene(0);
        Engine.Frame();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // A failing command, such as a missing word or an unknown object, prints its
            // exception's message and the loop goes on to the next line.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Searches every object of the scene, hidden ones included, unlike GameObject.Find; the first
    /// with the name wins, and none throws with that name.
    /// </summary>
    static GameObject Named(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(o => o.name == name)
            ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Parses with the invariant culture, so a decimal point is always a dot, whatever the
    /// machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // Runs one typed command.
    public static void Run(string line)
    {
        // A blank or all-space line splits into nothing, so FirstOrDefault gives null and the null
        // case ignores it.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // wait takes seconds and runs one 0.02 s frame for each: wait 1 is 50 frames. It
                // stops early if the game stops playing.
                for (int frame = (int)Math.Round(Number(words[1]) / 0.02); frame > 0 && Application.isPlaying; frame--) Engine.Frame();
                Console.WriteLine(SceneManager.GetActiveScene().name + ": time scale " + Time.timeScale);
                break;
            case "axis":
                Input.axes[words[1]] = Number(words[2]);
                break;
            case "touch":
                Input.touches = words[1] == "0" ? new Touch[0] : new[] { new Touch { tapCount = int.Parse(words[1]) } };
                break;
            case "send":
                // OnTrigger messages get the other object's Collider2D, OnCollision messages a
                // Collision naming it, and any other message null; send coin OnTriggerEnter2D
                // wheel hands the wheel's collider to the coin.
                GameObject other = words.Length > 3 ? Named(words[3]) : null;
                object value = words[2].StartsWith("OnTrigger") ? other?.GetComponent<Collider2D>()
                    : words[2].StartsWith("OnCollision") ? new Collision { gameObject = other } : null;
                Named(words[1]).SendMessage(words[2], value);
                break;
            case "move":
                // All words but the last two form the name, so it may hold spaces; the last two
                // are x and y, and z is kept.
                Transform moved = Named(string.Join(" ", words[1..^2])).transform;
                moved.position = new Vector3(Number(words[^2]), Number(words[^1]), moved.position.z);
                break;
            case "show":
                GameObject shown = Named(string.Join(" ", words[1..]));
                Transform at = shown.transform;
                Console.WriteLine($"{shown.name} active {shown.activeSelf} position {at.position} rotation {at.rotation} scale {at.localScale}"
                    + string.Concat(shown.GetComponents<Component>().Select(c => " | " + Describe(c))));
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    // A component's type with its public fields.
    static string Describe(Component component) => component.GetType().Name + string.Concat(component.GetType().GetFields()
        .Where(f => f.DeclaringType != typeof(Component)).Select(f => $" {f.Name}={Text(f.GetValue(component))}"));

    /// <summary>
    /// Collections print as bracketed items, each through Text again, and null prints as null; the
    /// two sounds print as [coins, bomb], since an engine object's text is its name.
    /// </summary>
    static string Text(object value) => value is IEnumerable items && value is not string
        ? "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]"
        : value?.ToString() ?? "null";
}
