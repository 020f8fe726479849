// The host's part: builds in code the scenes that the game's Unity scene files would hold, runs
// frames, and takes keys and contacts from standard input. Art and sounds are blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game is the host and is only static: Level is shared with Screen, and Command is the single
/// entry point that both standard input and the tests use to run frames.
/// </summary>
public static class Game
{
    /// <summary>
    /// Set only by Load. Screen treats "Menu" and "GameScene" as their own cases and any other
    /// value as an end screen that has an RMenu.
    /// </summary>
    public static string Level;

    public static void Main()
    {
        // Makes the invariant culture the thread default, so the numbers that Screen formats print
        // with a dot on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Load runs the menu's first frame, so the first screen line already shows the menu after
        // its Start.
        Load("Menu");
        Console.WriteLine(Screen());
        string line;
        // The loop stops at end of input, or after a frame has called Application.Quit. Load sets
        // quitAsked back to false.
        while (!Application.quitAsked && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line.Trim()));
    }

    /// <summary>Runs one command and gives the screen line that follows it, or why it was refused.</summary>
    public static string Command(string line)
    {
        // Empty entries are dropped, so "wait  2" with two spaces still gives two words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only a word that exactly matches a KeyCode name, such as "Space" but not "space",
        // counts. Engine.Frame clears its keys at the end of the frame, so the key is down for
        // that one frame only.
        if (words.Length == 1 && Enum.GetNames<KeyCode>().Contains(words[0]))
            Frame(null, Enum.Parse<KeyCode>(words[0]));
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            Wait(seconds);
        else if (words.Length == 2 && words[0] == "touch" && words[1] == "Floor" && GameObject.Find("Player") != null)
            Frame(() => GameObject.Find("Player").SendMessage("OnCollisionEnter", new Collision { transform = GameObject.Find("Floor").transform }));
        else if (words.Length == 2 && new[] { "touch", "leave", "enter", "exit" }.Contains(words[0]))
        {
            // The second word is matched against tags, not names, so "touch Head" takes the
            // earliest object in scene order that still has that tag.
            var other = Engine.Scene.Find(o => o.tag == words[1]);
            var osito = GameObject.Find("Osito");
            // A refused contact returns before any frame runs, so no time passes.
            if (other == null || osito == null)
                return $"no {words[1]} in the scene";
            // The contact is delivered inside the frame, after every FixedUpdate and before every
            // Update.
            Frame(() => Contact(words[0], osito, other));
        }
        else
            return $"unknown command: {line}";
        // Once a frame has asked to quit, the caller gets "quit" instead of a screen line.
        return Application.quitAsked ? "quit" : Screen();
    }

    /// <summary>
    /// Collisions ("touch", "leave") are sent both ways, and each side gets the other object.
    /// Triggers ("enter", "exit") go only to Osito, with the other object's Collider2D as the
    /// argument.
    /// </summary>
    static void Contact(string kind, GameObject osito, GameObject other)
    {
        if (kind == "touch" || kind == "leave")
        {
            string message = kind == "touch" ? "OnCollisionEnter2D" : "OnCollisionExit2D";
            osito.SendMessage(message, new Collision2D { gameObject = other });
            other.SendMessage(message, new Collision2D { gameObject = osito });
        }
        else
            osito.SendMessage(kind == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", other.GetComponent<Collider2D>());
    }

    /// <summary>Runs one frame, then loads the level that it asked for, if any.</summary>
    public static void Frame(Action contacts = null, params KeyCode[] keys)
    {
        // The level change waits until the whole frame has run, so every script in the old scene
        // finishes its Update before Load clears the scene.
        Engine.Frame(contacts, keys);
        if (Application.levelAsked != null)
            Load(Application.levelAsked);
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by 0.02 and rounded. For example, 10.1 s gives 505
        // frames and 2 s gives 100. Zero or negative seconds run no frame.
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            Frame();
    }

    /// <summary>
    /// Returns the first T in scene order, or null if there is none. Prefabs are not in the scene,
    /// so they are never found.
    /// </summary>
    public static T One<T>() where T : Component =>
        Engine.Scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// Counts objects that carry a T, not the components themselves.
    /// </summary>
    public static int Count<T>() where T : Component => Engine.Scene.Count(o => o.GetComponent<T>() != null);

    public static string Screen()
    {
        if (Level == "Menu")
        {
            var menu = One<Menu>();
            // The entries' x scales show which entry is chosen. MenuTests expects 1.25 for the
            // chosen entry and 0.8 for the others.
            return $"Menu: Play {menu.Play.transform.localScale.x} Salir {menu.Salir.transform.localScale.x}";
        }
        if (Level != "GameScene")
            return $"{Level}: {One<RMenu>().time:0.00} s on the screen";
        var osito = One<Osito>();
        var heart = One<Corazon>();
        var player = One<Player>();
        string Alpha(Component c) => c.GetComponent<Image>().color.a.ToString();
        // Shows the clip that Play last started, or "-" if none has been started.
        string Played(AudioSource s) => s.played?.name ?? "-";
        return $"GameScene: time {osito.TiempoGeneral:0.00} Puntos {osito.Puntos.text} heart {heart.VidaT.text} alpha {Alpha(heart)}"
            + $" slots {Alpha(One<AlphaA>())}/{Alpha(One<AlphaB>())}/{Alpha(One<AlphaC>())}"
            + $" Speed {osito.Speed} anim {osito.anim.speed} Salto {osito.anim.GetBool("Salto")} Daño {osito.anim.GetBool("Daño")}"
            + $" sounds {Played(osito.Sonidos)}/{Played(osito.Auch)}/{Played(osito.Points)}"
            + $" velocity {osito.rb.velocity.y:0.##} parts {Count<PRobot>()} floor {Count<Piso>()} cans {Count<Obstaculo>()} clouds {Count<Nube>()}"
            + $" Player y {player.transform.position.y} velocity {player.GetComponent<Rigidbody>().velocity.y:0.##}";
    }

    /// <summary>
    /// Builds the level's scene in place of the old one, as its Unity scene file would, and runs
    /// its first frame.
    /// </summary>
    public static void Load(string level)
    {
        // Clearing the scene drops every old object. Engine.Frame gathers scripts only from
        // Engine.Scene, so the old scripts are not called again.
        Engine.Scene.Clear();
        // Resetting these flags keeps a level or quit request from the old scene from carrying
        // over into the new one.
        Application.levelAsked = null;
        Application.quitAsked = false;
        Level = level;
        if (level == "Menu")
        {
            var menu = new GameObject("Menu").AddComponent<Menu>();
            // The menu entries are plain objects that have only a Transform.
            menu.Play = new GameObject("Play");
            menu.Creditos = new GameObject("Creditos");
            menu.Salir = new GameObject("Salir");
        }
        else if (level == "GameScene")
            BuildGameScene();
        else
            new GameObject("RMenu").AddComponent<RMenu>();
        // This calls Engine.Frame directly, so a level asked for during this first frame is loaded
        // only after the next Game.Frame.
        Engine.Frame(null);
    }

    static void BuildGameScene()
    {
        // Osito starts at y 1, above the first Piso at y 0. Player and Floor sit apart, at x −20.
        var osito = Make("Osito", "Osito", 0, 1);
        osito.AddComponent<Rigidbody2D>();
        var script = osito.AddComponent<Osito>();
        script.anim = osito.AddComponent<Animator>();
        script.Sonidos = osito.AddComponent<AudioSource>();
        script.Auch = osito.AddComponent<AudioSource>();
        script.Points = osito.AddComponent<AudioSource>();
        // These are the clip names that Screen prints and that JobTests expects for walking,
        // jumping, a hit, a pickup and a finished robot.
        script.Audio = new[] { "walk", "jump", "hit", "pickup", "robot" }.Select(n => new AudioClip { name = n }).ToArray();
        script.Puntos = new GameObject("Puntos").AddComponent<Text>();
        script.Vidas = 3;
        script.F = 5;

        Solid<Piso>(Make("Piso", "Piso", 0, 0));
        Solid<Obstaculo>(Make("BoteBasura", "BoteBasura", 6, 1));
        // The spawners stand at x 12 with a height for each kind.
        // GenerarPisoSpawnsEveryTiempomaxSecondsAtItsPosition expects new floors at (12, 0).
        var cans = Spawner<GenerarPiso>(1);
        (cans.Piso, cans.tiempomax) = (Prefab<Obstaculo>("BoteBasura", "BoteBasura"), 4);
        var floor = Spawner<GenerarPiso>(0);
        (floor.Piso, floor.tiempomax) = (Prefab<Piso>("Piso", "Piso"), 2);
        // Both part spawners share one set of prefabs. Their heights, y 3 and y 2, let
        // EachPartSpawnerGivesItsOwnParts tell their parts apart.
        var parts = (Prefab<PRobot>("Head", "Head"), Prefab<PRobot>("Body", "Body"), Prefab<PRobot>("Legs", "Legs"));
        var fondo = Spawner<GeneradorFondo>(3);
        (fondo.head, fondo.body, fondo.legs) = parts;
        (fondo.tiempomin, fondo.tiempomax) = (1, 3);
        var inst = Spawner<Inst>(2);
        (inst.head, inst.body, inst.legs) = parts;
        (inst.tiempomin, inst.tiempomax) = (1, 4);
        var nubes = Spawner<MovNubes>(6);
        (nubes.Nube01, nubes.Nube02, nubes.Nube03) = (Prefab<Nube>("Nube01"), Prefab<Nube>("Nube02"), Prefab<Nube>("Nube03"));
        (nubes.tiempomin, nubes.tiempomax) = (1, 8);

        Make("SlotHead").AddComponent<Image>().gameObject.AddComponent<AlphaA>();
        Make("SlotBody").AddComponent<Image>().gameObject.AddComponent<AlphaB>();
        Make("SlotLegs").AddComponent<Image>().gameObject.AddComponent<AlphaC>();
        var heart = Make("Corazon");
        heart.AddComponent<Image>();
        heart.AddComponent<Corazon>().VidaT = new GameObject("VidaT").AddComponent<Text>();

        var player = Make("Player", "Untagged", -20, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Player>().maxHeight = 8;
        Make("Floor", "Untagged", -20, -1);
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        // The GameObject constructor has already put the object into Engine.Scene.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static T Solid<T>(GameObject made) where T : MonoBehaviour, new()
    {
        // Every solid object gets a Collider2D, which Contact passes to Osito on "enter" and
        // "exit".
        made.AddComponent<Collider2D>();
        return made.AddComponent<T>();
    }

    static GameObject Prefab<T>(string name, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        var prefab = Solid<T>(Make(name, tag)).gameObject;
        // Taking the prefab out of the scene keeps it from getting frames or being found by name
        // or tag. Instantiate copies its components onto each spawned copy, and each copy starts
        // unstarted.
        Engine.Scene.Remove(prefab);
        return prefab;
    }

    /// <summary>
    /// The spawner object is named after its script type.
    /// </summary>
    static T Spawner<T>(float y) where T : MonoBehaviour, new() =>
        Make(typeof(T).Name, "Untagged", 12, y).AddComponent<T>();
}
