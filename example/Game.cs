// Plays Unity's part for the game's scripts: builds the three levels and the prefabs in code, as the scripts
// expect them (the plane models are blank placeholders: the art is missing), then turns the commands read
// from standard input into mouse and keys, until Quit or the end of the input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
    /// <summary>
    /// The object that last got OnMouseEnter, so that the next hover can send it OnMouseExit first.
    /// </summary>
    private static GameObject hovered;

    /// <summary>
    /// Runs one command per input line until Application.Quit sets Engine.quit or ReadLine returns
    /// null at the end of the input.
    /// </summary>
    public static void Main() {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start() {
        // Registers prefabs Planes/1 to Planes/13 for Resources.Load. Prefab takes each one out of
        // Engine.objects, so its FanSpin never runs or wakes as part of a level.
        for (int i = 1; i <= 13; i++) Prefab("Planes/" + i).AddComponent<FanSpin>().speed = 720;
        foreach (string weapon in new[] { "Pencil", "Eraser" }) {
            GameObject w = Prefab("Weapons/" + weapon);
            w.tag = "Weapon";
            w.AddComponent<Collider>();
            w.AddComponent<WeaponBehaviour>();
            w.AddComponent<MissleBehaviour>().movementSpeed = 60;
        }
        // This must be set before any frame runs, because Engine.Frame calls BuildLevel as soon as
        // a level is pending.
        Engine.BuildLevel = Build;
        // This only records level 0 as pending; the next Engine.Frame clears the level and builds
        // it.
        Application.LoadLevel(0);
        Frames(3);   // level 0 loads, it loads the menu, and the menu starts
    }

    public static void Command(string line) {
        // RemoveEmptyEntries lets repeated spaces through. A blank line gives an empty array, so
        // FirstOrDefault is null and the line does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try {
            switch (w.FirstOrDefault()) {
                case null: break;
                case "hover":
                    // After a level load the old object is no longer in Engine.objects, so it gets
                    // no OnMouseExit.
                    if (hovered != null && Engine.objects.Contains(hovered)) Engine.Send(hovered, "OnMouseExit");
                    // Find returns null for an unknown or inactive name, which also clears the
                    // hover.
                    hovered = Find(w[1]);
                    if (hovered != null) Engine.Send(hovered, "OnMouseEnter");
                    Engine.Frame();
                    break;
                case "click":
                    GameObject g = Find(w[1]);
                    if (g?.GetComponent<Continue>() != null) g.GetComponent<Continue>().Change();   // the button's onClick
                    else if (g != null) Engine.Send(g, "OnMouseDown");
                    Engine.Frame();
                    break;
                // Every word between the command and the last word forms the axis name. "axis
                // Mouse X 0.5" sets "Mouse X" to 0.5. "axis" alone gives an ArgumentException from
                // the range, which prints the usage line.
                case "axis": Input.axes[string.Join(" ", w[1..^1])] = float.Parse(w[^1]); break;
                // A button number outside 0 to 2 overflows the array and prints the usage line;
                // any value other than "1" releases the button.
                case "button": Input.buttons[int.Parse(w[1])] = w[2] == "1"; break;
                case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
                case "frames": Frames(int.Parse(w[1])); break;
                case "show": Show(); break;
                // An unknown command reuses the usage message through the catch below.
                default: throw new FormatException();
            }
        } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
            // Parse errors, missing words (IndexOutOfRange) and bad ranges (ArgumentException) all
            // end up here, and the state stays as it was before the command.
            Console.WriteLine("commands: hover NAME, click NAME, axis NAME VALUE, button N 0|1, mouse X Y, frames N, show");
        }
    }

    private static void Frames(int n) {
        // This stops early once a frame has asked to quit, so "frames 100" after Quit runs no more
        // frames.
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
    }

    private static GameObject Find(string name) {
        // Only active objects match, so hidden highlights or a hidden plane can't be hovered or
        // clicked until they are shown.
        GameObject g = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (g == null) Console.WriteLine("nothing called " + name + " here");
        return g;
    }

    private static void Show() {
        Console.WriteLine($"level {Application.loadedLevel}: money {PlayerStats.money}, plane {PlayerStats.planeType}, weapon {PlayerStats.weaponType}, Tiny Tim unlocked {PlayerStats.timUnlocked}");
        foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy)) {
            if (g.GetComponent<Text>() != null) Console.WriteLine($"  {g.name}: {g.GetComponent<Text>().text}");
            // A TextMesh is reported by its colour, not by any text.
            if (g.GetComponent<TextMesh>() != null) Console.WriteLine($"  {g.name}: {g.GetComponent<TextMesh>().color}");
            if (g.GetComponent<SpriteRenderer>() != null) Console.WriteLine($"  {g.name}: {g.GetComponent<SpriteRenderer>().color}");
        }
        foreach (PlaneBehaviour p in Engine.objects.Select(o => o.GetComponent<PlaneBehaviour>()).Where(p => p != null)) {
            // Health is looked up by plane name in Planes.allPlanes; a plane that isn't registered
            // there shows "-".
            string health = Planes.allPlanes.TryGetValue(p.planeName, out Plane plane) ? plane.health.ToString() : "-";
            Console.WriteLine($"  {p.planeName}: health {health}, at {p.transform.position}, {(p.gameObject.activeSelf ? "active" : "inactive")}");
        }
    }

    /// <summary>
    /// The GameObject constructor adds the prefab to Engine.objects, and Resources.Add takes it out
    /// again.
    /// </summary>
    private static GameObject Prefab(string path) {
        GameObject g = new GameObject(path);
        Resources.Add(path, g);
        return g;
    }

    private static void Build(int level) {
        Console.WriteLine("level " + level);
        // Level 0 gets StartUp, level 1 the menu, and every other number a match.
        if (level == 0) new GameObject("StartUp").AddComponent<StartUp>();
        else if (level == 1) Menu();
        else Match();
    }

    private static void Menu() {
        MenuGui gui = new GameObject("MenuGui").AddComponent<MenuGui>();
        gui.Name = Label("Name", "");
        gui.health = Label("Health", "");
        gui.speed = Label("Speed", "");
        gui.weight = Label("Weight", "");
        gui.agility = Label("Agility", "");
        gui.cost = Label("Cost", "");
        GameObject tim = null;
        // This builds Plane0 to Plane12, each with a hidden highlight child. When the loop ends,
        // tim holds the last one, Plane12.
        for (int i = 0; i < 13; i++) {
            PlaneSelect plane = Sounding("Plane" + i, "hover").AddComponent<PlaneSelect>();
            plane.planeNumber = i;
            plane.title = gui;
            plane.select = Highlight(plane.gameObject);
            tim = plane.gameObject;
        }
        // Plane12 is hidden before the level wakes its roots, so its behaviours get no Awake until
        // something shows it.
        tim.SetActive(false);
        gui.gameObject.AddComponent<UnlockTim>().tim = tim;
        gui.gameObject.AddComponent<EasterEgg>().egg = tim;
        for (int i = 0; i < 2; i++) {
            WeaponSelect weapon = Sounding("Weapon" + i, "hover").AddComponent<WeaponSelect>();
            weapon.weaponNumber = i;
            weapon.select = Highlight(weapon.gameObject);
        }
        foreach (string button in new[] { "Start", "Quit" }) {
            GameObject b = Sounding(button, "hover");
            b.AddComponent<TextMesh>();
            // Only the Quit button gets quit set to true.
            b.AddComponent<StartButton>().quit = button == "Quit";
        }
        Label("Money", "").gameObject.AddComponent<DisplayMoney>();
    }

    private static void Match() {
        GameLoader game = new GameObject("GameLoader").AddComponent<GameLoader>();
        game.planes = new GameObject[8];
        game.off = new bool[8];
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        for (int i = 0; i < 8; i++) {
            // Slot 0 is "Player" and slots 1 to 7 are "Bot1" to "Bot7". The gunshot source comes
            // first, so GetComponent<AudioSource> returns it rather than paper_rip.
            GameObject p = Sounding(i == 0 ? "Player" : "Bot" + i, "gunshot");
            p.AddComponent<AudioSource>().clip = new AudioClip { name = "paper_rip" };
            // The planes are spaced 45 degrees apart on a circle of radius 60, with heights
            // cycling 60, 65, 70. For example, i = 0 gives (0, 60, -60), and i = 2 gives (60, 70,
            // 0).
            double a = i * Math.PI / 4;   // round the field, facing its middle
            p.transform.position = new Vector3(60 * (float)Math.Sin(a), 60 + i % 3 * 5, -60 * (float)Math.Cos(a));
            // Looking at a point at the plane's own height gives zero pitch, so every plane starts
            // level and turned towards the centre.
            p.transform.LookAt(new Vector3(0, p.transform.position.y, 0));
            p.AddComponent<Collider>().size = new Vector3(4, 2, 4);
            // The plane name matches the object name, which Show uses to look up health.
            p.AddComponent<PlaneBehaviour>().planeName = p.name;
            p.AddComponent<HitDetection>();
            p.AddComponent<SoundManager>();
            if (i == 0) {
                p.AddComponent<PlayerController>().game = game;
                PlayerShooter shooter = p.AddComponent<PlayerShooter>();
                shooter.mainCamera = camera;
                shooter.lifeTime = 3;
            } else {
                BotController bot = p.AddComponent<BotController>();
                bot.game = game;
                bot.planeNumber = i;
            }
            // The planes start inactive, so no Awake, Start or Update runs for them until they are
            // activated.
            p.SetActive(false);
            game.planes[i] = p;
        }
        LookController look = camera.gameObject.AddComponent<LookController>();
        // The camera's look is tied to the player's transform in slot 0.
        look.target = game.planes[0].transform;
        look.sensitivity = 3;
        look.yMinimum = -60;
        look.yMaximum = 60;
        game.Gui = new GameObject("Gui");
        // GameOver and Continue are children of Gui, so hiding Gui makes both inactive through
        // activeInHierarchy.
        game.gameo = Label("GameOver", "Game Over", game.Gui.transform);
        Label("Continue", "Continue", game.Gui.transform).gameObject.AddComponent<Continue>();
        game.Gui.SetActive(false);
        game.otherGui = Label("Health", "").gameObject;
        game.otherGui.AddComponent<Health>();
        game.music = new GameObject("Music").AddComponent<AudioSource>();
        game.tinyTime = new AudioClip { name = "tiny_time" };
        // The box is centred at y = -5 and is 10 high, so its top sits at y = 0 across a 1000 by
        // 1000 area.
        GameObject ground = new GameObject("Ground") { tag = "Field" };
        ground.transform.position = new Vector3(0, -5, 0);
        ground.AddComponent<Collider>().size = new Vector3(1000, 10, 1000);
    }

    private static Text Label(string name, string text, Transform parent = null) {
        Text t = new GameObject(name).AddComponent<Text>();
        t.text = text;
        t.transform.parent = parent;
        return t;
    }

    private static GameObject Sounding(string name, string clip) {
        GameObject g = new GameObject(name);
        g.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
        return g;
    }

    /// <summary>
    /// This adds a hidden child named after its owner plus "Select" (for example Plane3Select),
    /// with a white sprite, which moves with the owner's position.
    /// </summary>
    private static GameObject Highlight(GameObject owner) {
        GameObject h = new GameObject(owner.name + "Select");
        h.AddComponent<SpriteRenderer>();
        h.transform.parent = owner.transform;
        h.SetActive(false);
        return h;
    }
}
