/*
 * Drives the game through xUnit facts. Each test resets the game's static state, starts it, feeds
 * typed commands to Game.Command, then reads console output, level objects and static stats.
 * Parallel runs are off because every test shares static fields such as Engine.objects,
 * PlayerStats and Input. Run captures the console, which is where AudioSource.Play and Engine's
 * exception reports write, so sounds show up as "X plays Y" lines that Count tallies.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as example/ joins it: its levels and prefabs on the stand-in's frame loop.
public class GameTests {
    /// <summary>
    /// xUnit builds a new instance for each fact, so Fresh runs before every test and no test sees
    /// another's planes, unlocks or loaded level.
    /// </summary>
    public GameTests() => Fresh();

    // The static state as a new run of the program has it, then level 0.
    private static void Fresh() {
        ((IList)typeof(PlaneTypes).GetField("allTypes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        WeaponTypes.allWeapons.Clear();
        // These lists and stats are static and outlive a test, so each is put back by hand. Money
        // is left to Game.Start, and the start-up test checks that it comes back as 0.
        Planes.Reset();
        PlayerStats.planeType = 2;
        PlayerStats.weaponType = 0;
        PlayerStats.timUnlocked = false;
        Input.axes.Clear();
        Input.buttons = new bool[3];
        Engine.quit = false;
        // A fixed seed makes every Range draw repeat from run to run, so positions and choices
        // made at random match across tests.
        UnityEngine.Random.InitState(3);
        // The start-up test expects level 1 to be loaded once this returns.
        Game.Start();
    }

    // Runs the commands as typed, and returns what the game printed.
    private static string Run(params string[] commands) {
        // The old writer is kept and restored in finally, so a command that throws does not leave
        // later tests printing into this one's buffer.
        TextWriter console = System.Console.Out;
        StringWriter said = new StringWriter();
        System.Console.SetOut(said);
        try {
            foreach (string c in commands) Game.Command(c);
        } finally {
            System.Console.SetOut(console);
        }
        return said.ToString();
    }

    /// <summary>
    /// First throws when no level object has the name, so a missing object fails the test here.
    /// Prefabs registered through Resources.Add are not in Engine.objects and are never found.
    /// </summary>
    private static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
    private static T Get<T>(string name) => Obj(name).GetComponent<T>();
    /// <summary>
    /// Split cuts at each occurrence, so the piece count is one more than the matches: "a plays x,
    /// b plays x" split on "plays x" gives 3 pieces, so 2.
    /// </summary>
    private static int Count(string said, string line) => said.Split(line).Length - 1;
    /// <summary>
    /// Shots that are due for destruction leave Engine.objects at the end of the frame, so an empty
    /// result means every shot of that owner has expired or been removed.
    /// </summary>
    private static IEnumerable<WeaponBehaviour> Shots(string owner) => Engine.objects.Select(o => o.GetComponent<WeaponBehaviour>()).Where(w => w != null && w.owner == owner);
    private static FieldInfo Private(string name) => typeof(BotController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
    /// <summary>
    /// Used on unit vectors, where a result above 0.9 means the two directions are within about 26
    /// degrees of each other.
    /// </summary>
    private static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    [Fact]
    public void StartUpFillsThePlanesAndWeaponsAndOpensTheMenu() {
        // Money is set before the reset so the test can see start-up clear it.
        PlayerStats.money = 50;
        Fresh();
        Assert.Equal("Tiny Tim", PlaneTypes.GetType(12).GetName());
        // Thirteen plane types exist, with indices 0 to 12.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => PlaneTypes.GetType(13));
        Assert.Equal(new[] { "Missile", "Pellet" }, WeaponTypes.allWeapons.Select(w => w.name));
        Assert.Equal(0, PlayerStats.money);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Obj("Plane12").activeSelf);
    }

    [Fact]
    public void HoveringAPlaneShowsItsStatsAndClickingSelectsOrBuysIt() {
        MenuGui gui = Get<MenuGui>("MenuGui");
        Assert.Contains("Plane3 plays hover", Run("hover Plane3"));
        Assert.Equal(new[] { "Scavenger", "50", "23", "19", "75", "5" }, new[] { gui.Name, gui.health, gui.speed, gui.weight, gui.agility, gui.cost }.Select(t => t.text));
        Assert.Equal(Color.red, Get<SpriteRenderer>("Plane3Select").color);

        // Plane3 costs 5, so with no money the click neither buys nor selects it.
        Run("click Plane3");
        Assert.False(PlaneTypes.GetType(3).GetUnlocked());
        Assert.Equal(2, PlayerStats.planeType);

        // With 7, the purchase leaves 2, selects the plane and turns its marker from red to white.
        PlayerStats.money = 7;
        Run("click Plane3");
        Assert.True(PlaneTypes.GetType(3).GetUnlocked());
        Assert.Equal(2, PlayerStats.money);
        Assert.Equal(3, PlayerStats.planeType);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Plane3Select").color);

        Run("hover Plane0", "click Plane0", "hover Plane1");
        Assert.Equal(0, PlayerStats.planeType);
        Assert.Equal("Basic Speed", gui.Name.text);   // the chosen plane's stats stay
        Assert.Equal(Color.white, Get<SpriteRenderer>("Plane1Select").color);
        Assert.False(Obj("Plane0Select").activeSelf);
    }

    [Fact]
    public void ClickingAWeaponChoosesIt() {
        Run("hover Weapon1");
        Assert.True(Obj("Weapon1Select").activeSelf);
        Run("click Weapon1");
        Assert.Equal(1, PlayerStats.weaponType);
    }

    [Fact]
    public void TheMenuShowsTheMoney() {
        PlayerStats.money = 7;
        // The label is only filled in while a frame runs.
        Run("frames 1");
        Assert.Equal("7", Get<Text>("Money").text);
    }

    [Fact]
    public void StartOpensTheMatchAndQuitEndsTheRun() {
        Run("hover Start");
        Assert.Equal(Color.blue, Get<TextMesh>("Start").color);
        Run("hover Quit");
        Assert.Equal(Color.black, Get<TextMesh>("Start").color);
        Run("click Quit");
        Assert.True(Engine.quit);

        // Quit has set Engine.quit, so the run is reset before Start is tried.
        Fresh();
        Run("click Start");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void TinyTimShowsOnceTheOtherPlanesAreUnlockedAndBringsHisMusicAndQuickFire() {
        for (int i = 0; i < 12; i++) PlaneTypes.GetType(i).SetUnlocked(true);
        // Engine.Frame loads a requested level only at its end, so the first frame runs the old
        // level and the second is the first to update the new one.
        Application.LoadLevel(1);
        Run("frames 2");
        Assert.False(Obj("Plane12").activeSelf);
        Application.LoadLevel(1);
        Run("frames 2");
        Assert.True(Obj("Plane12").activeSelf);

        // Thirty frames at a deltaTime of 0.02 is 0.6 s, and more than three gunshots in that time
        // shows this plane's short fire delay.
        string said = Run("click Plane12", "click Start", "button 0 1", "frames 30");
        Assert.Equal(12, PlayerStats.planeType);
        Assert.Contains("Music plays tiny_time", said);
        Assert.True(Count(said, "Player plays gunshot") > 3);
    }

    [Fact]
    public void TheMatchRegistersThePlayerAndSevenBotsAndStartsThem() {
        Run("click Weapon1", "click Start", "frames 1");
        // Eight entries: the player and seven bots.
        Assert.Equal(8, Planes.allPlanes.Count);
        Assert.Same(PlaneTypes.GetType(2), Planes.allPlanes["Player"].type);
        Assert.Same(WeaponTypes.GetType(1), Planes.allPlanes["Player"].weapon);
        Assert.Same(PlaneTypes.GetType(1), Planes.allPlanes["Bot7"].type);
        Assert.All(Get<GameLoader>("GameLoader").planes, p => Assert.True(p.activeSelf));
    }

    [Fact]
    public void PlanesFlyForwardAtTheirSpeedAndSinkByTheirWeight() {
        Run("click Start", "frames 1");
        Transform player = Obj("Player").transform;
        Vector3 start = player.position;
        // Fifty frames of 0.02 s make one second of flight.
        Run("frames 50");
        Assert.Equal(start.z + 13, player.position.z, 0.1);        // Basic Balanced, one second
        Assert.Equal(start.y - 26f / 11, player.position.y, 0.1);  // its weight and the pencil's
        Assert.Contains(Engine.objects, o => o.transform.parent == player && o.GetComponent<FanSpin>() != null);
    }

    [Fact]
    public void TheAxesSteerThePlaneByItsAgility() {
        Run("click Start", "axis Horizontal 1", "frames 50");
        // One second with the axis held turns the heading by 48 degrees, so forward.x is sin 48°,
        // about 0.743.
        Assert.Equal(System.Math.Sin(48 * System.Math.PI / 180), Obj("Player").transform.forward.x, 0.02);
    }

    [Fact]
    public void TheLeftMouseFiresOnceADelayAndTheShotExpiresAfterItsLifetime() {
        // The first 50 frames run the clock a second ahead of the match, and only one gunshot in
        // the next half second means the fire delay is longer than 0.5 s.
        string said = Run("frames 50", "click Start", "button 0 1", "frames 25", "button 0 0");
        Assert.Equal(1, Count(said, "Player plays gunshot"));
        Assert.Single(Shots("Player"));
        Run("frames 150");
        Assert.Empty(Shots("Player"));
    }

    [Fact]
    public void ABotChasesItsTargetFiresInRangeWandersAfterTheChaseAndTargetsAgain() {
        Run("frames 500", "click Start", "frames 1");   // the chase time counts from the chase, not from start-up
        BotController bot = Get<BotController>("Bot1");
        Assert.Equal("Target", Private("status").GetValue(bot));

        Private("targetIndex").SetValue(bot, 0);
        Transform player = Obj("Player").transform;
        bot.transform.position = player.position - player.forward * 25;
        bot.transform.rotation = player.rotation;
        Run("frames 30");
        // A dot above 0.9 means the bot now points to within about 26 degrees of the player.
        Assert.True(Dot(bot.transform.forward, (player.position - bot.transform.position).normalized) > 0.9f);
        Assert.Contains("Bot1 plays gunshot", Run("frames 40"));

        bot.transform.position = player.position - player.forward * 50;   // out of range: chasing till 9 s
        // The loops are capped at 450 frames (9 s) and 160 frames (3.2 s), so a bot stuck in one
        // state fails the assertion instead of hanging the test.
        for (int i = 0; i < 450 && (string)Private("status").GetValue(bot) == "Target"; i++) Run("frames 1");
        Assert.Equal("Wander", Private("status").GetValue(bot));
        for (int i = 0; i < 160 && (string)Private("status").GetValue(bot) == "Wander"; i++) Run("frames 1");
        Assert.Equal("Target", Private("status").GetValue(bot));
    }

    [Fact]
    public void AnothersShotTakesItsDamageAndPaysThePlayerOnesOwnDoesNothingAndTheFieldKills() {
        Run("frames 50", "click Weapon1", "click Start", "frames 1");
        Transform player = Obj("Player").transform, bot = Obj("Bot1").transform;
        // Placed six units behind Bot1 and facing the same way, the player's shot travels forward
        // into Bot1.
        player.position = bot.position - bot.forward * 6;
        player.rotation = bot.rotation;
        Assert.Contains("Bot1 plays paper_rip", Run("button 0 1", "frames 1", "button 0 0", "frames 10"));
        Assert.Equal(23, Planes.allPlanes["Bot1"].health);    // Basic Speed, less the eraser's 7
        Assert.Equal(40, Planes.allPlanes["Player"].health);  // its own shot left from inside it
        // Hitting another plane pays the player 5.
        Assert.Equal(5, PlayerStats.money);
        Assert.Empty(Shots("Player"));

        // The pencil is spawned inside the player's box, so the next frame's trigger pass reports
        // the overlap. Because it belongs to Bot2, it costs 10 health but pays nothing.
        GameObject pencil = (GameObject)Object.Instantiate(Resources.Load("Weapons/Pencil"), player.position, player.rotation);
        pencil.GetComponent<WeaponBehaviour>().owner = "Bot2";
        Run("frames 1");
        Assert.Equal(30, Planes.allPlanes["Player"].health);
        Assert.Equal(5, PlayerStats.money);

        // Moving Bot3 to near the origin puts it where the field kills, which takes it out of play
        // and marks its slot in GameLoader.off.
        Obj("Bot3").transform.position = new Vector3(0, 0.5f, 0);
        Run("frames 1");
        Assert.False(Obj("Bot3").activeSelf);
        Assert.True(Get<GameLoader>("GameLoader").off[3]);
    }

    [Fact]
    public void TheMatchEndsAtThePlayersDeathOrWithAWinWhenEveryBotIsDown() {
        Run("click Plane0", "click Start", "frames 1");
        Planes.allPlanes["Player"].health = 0;
        Run("frames 1");
        Assert.Equal("Game Over", Get<Text>("GameOver").text);
        Assert.True(Obj("Gui").activeSelf);
        Assert.False(Obj("Bot1").activeSelf);
        // Dying pays 1, the chosen plane falls back to type 2 and the plane registry empties.
        Assert.Equal(1, PlayerStats.money);
        Assert.Equal(2, PlayerStats.planeType);
        Assert.Empty(Planes.allPlanes);

        Application.LoadLevel(2);
        // Two frames, so the reloaded match has run Start and Update once.
        Run("frames 2");
        for (int i = 1; i < 7; i++) Planes.allPlanes["Bot" + i].health = 0;
        Run("frames 1");
        Assert.False(Obj("Gui").activeSelf);   // Bot7 still flies
        Planes.allPlanes["Bot7"].health = 0;
        Run("frames 1");
        Assert.Equal("You Win!", Get<Text>("GameOver").text);
        Assert.True(Obj("Gui").activeSelf);
        Assert.False(Obj("Health").activeSelf);
        Assert.False(Obj("Player").activeSelf);
        // A win pays 11.
        Assert.Equal(11, PlayerStats.money);
        Assert.Empty(Planes.allPlanes);
    }

    [Fact]
    public void TheHudShowsThePlayersHealth() {
        Run("click Start", "frames 1");
        Assert.Equal("40/40", Get<Text>("Health").text);
        Planes.allPlanes["Player"].health = 12;
        Run("frames 1");
        Assert.Equal("12/40", Get<Text>("Health").text);
    }

    [Fact]
    public void TheCameraFollowsThePlayerAndTurnsWithTheRightMouseWithinItsLimits() {
        // Without the right button held, mouse movement leaves the camera level, on the player's
        // position.
        Run("click Start", "axis Mouse X 10", "frames 5");
        Transform camera = Obj("Camera").transform;
        Assert.Equal(Obj("Player").transform.position, camera.position);
        Assert.Equal(Quaternion.identity, camera.rotation);
        Run("button 1 1", "frames 1");
        Assert.Equal(0.5, camera.forward.x, 0.01);   // 10 by a sensitivity of 3: 30 degrees
        Run("axis Mouse X 0", "axis Mouse Y 100", "frames 1");
        Assert.Equal(System.Math.Sin(System.Math.PI / 3), camera.forward.y, 0.01);   // held at 60 degrees up
    }

    [Fact]
    public void ContinueGoesBackToTheMenu() {
        // Continue does nothing while the player is alive, and sends the game back to the menu,
        // level 1, once the player is dead.
        Run("click Start", "frames 1", "click Continue");
        Assert.Equal(2, Application.loadedLevel);
        Planes.allPlanes["Player"].health = 0;
        Run("frames 1", "click Continue");
        Assert.Equal(1, Application.loadedLevel);
    }
}
