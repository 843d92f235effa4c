// The host: plays the part of the Unity player. It points Resources at the game's Resources folders,
// builds scenes through example/scenes, runs frames and reads commands from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every method works on shared globals (Resources, SceneManager, PlayerLoop, Input, CFInput). Time
/// moves only through Frames, so a command's effects show up only after the frames it runs.
/// </summary>
public static class Host
{
    /// <summary>
    /// A frame always advances the loop by one thirtieth of a second, and Wait turns seconds into
    /// frames with this value.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    public static string Root()
    {
        // Walks up from the base directory one parent at a time until a folder holds Game.sln.
        // Path.GetDirectoryName returns null above the filesystem root, which ends the loop.
        for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "Game.sln"))) return dir;
        return Directory.GetCurrentDirectory();
    }

    public static void UseResources()
    {
        string src = Path.Combine(Root(), "src");
        // Clearing first keeps a second call from adding the same folders twice.
        Resources.folders.Clear();
        // Every folder named Resources at any depth under src is searched, in the order that
        // Directory.GetDirectories returns them.
        foreach (string dir in Directory.GetDirectories(src, "Resources", SearchOption.AllDirectories)) Resources.folders.Add(dir);
    }

    public static void Start(string scene)
    {
        UseResources();
        // Register fills the scene table that Scenes.Build reads, so it must run before Build is
        // handed to SceneManager and the first scene is loaded.
        Scenes.Register();
        SceneManager.builder = Scenes.Build;
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Runs n frames of FrameTime each; when n is zero or negative it runs none.
    /// </summary>
    public static void Frames(int n) { for (int i = 0; i < n; i++) PlayerLoop.Frame(FrameTime); }
    // a key held down for one frame
    public static void Key(KeyCode key) { Input.down.Add(key); Frames(1); Input.down.Clear(); }
    /// <summary>
    /// Rounds up to whole frames and always runs at least one. For example, 0.05 s is 1.5 frames,
    /// which becomes 2, and 0 or a negative time gives 1.
    /// </summary>
    public static void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime))); }

    // The object at a path of names ("MapScreen/btnShop"), or the first active one with that name;
    // "path#3" is the third of those that share the path.
    public static GameObject Find(string path)
    {
        // A '#' at position 0 is not read as a suffix because hash must be greater than 0.
        // int.Parse throws when the text after '#' is not a number.
        int n = 1, hash = path.LastIndexOf('#');
        if (hash > 0) { n = int.Parse(path.Substring(hash + 1)); path = path.Substring(0, hash); }
        foreach (GameObject go in PlayerLoop.AllObjects())
            if (go.activeInHierarchy && (PathOf(go) == path || PathOf(go).EndsWith("/" + path) || go.name == path) && --n == 0) return go;
        return null;
    }
    public static string PathOf(GameObject go)
    {
        // Recurses to the root, so the result is the names joined by '/' from the top parent down
        // to go.
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    public static bool Click(string path)
    {
        GameObject go = Find(path);
        tk2dUIItem item = go == null ? null : go.GetComponent<tk2dUIItem>();
        // Returns false when nothing matches, when the object has no tk2dUIItem, or when the item
        // or its collider is off.
        if (item == null || !Clickable(go)) return false;
        item.SimulateClick();
        // One frame runs after the click so that frame-driven reactions to it happen before the
        // next command.
        Frames(1);
        return true;
    }
    // a button takes clicks while its tk2dUIItem and its collider are on
    static bool Clickable(GameObject go)
    {
        Collider col = go.GetComponent<Collider>();
        // Reads the tk2dUIItem without a null check, so callers must check that it exists first,
        // as Click and Show both do. An object with no Collider counts as clickable.
        return go.GetComponent<tk2dUIItem>().enabled && (col == null || col.enabled);
    }

    // The on-screen controls: the stick (also read as the Horizontal and Vertical axes) and the two
    // touch zones, fire (0) and melee (1), held until released.
    public static void Stick(float x, float y)
    {
        CFInput.axes["Horizontal"] = x;
        CFInput.axes["Vertical"] = y;
        // Pressed follows the vector, so Stick(0, 0) releases the stick. Every TouchController
        // found gets the same values.
        foreach (TouchController touch in Controllers()) { touch.sticks[0].pressed = x != 0 || y != 0; touch.sticks[0].vec = new Vector2(x, y); }
    }
    public static void Zone(int zone, bool pressed)
    {
        // The zone index goes unchecked into touchZones, and each controller present is set the
        // same way.
        foreach (TouchController touch in Controllers()) touch.touchZones[zone].pressed = pressed;
    }
    static IEnumerable<TouchController> Controllers()
    {
        // The query is evaluated each time it is enumerated, so it sees the objects that exist at
        // that moment.
        return PlayerLoop.AllObjects().Select(go => go.GetComponent<TouchController>()).Where(t => t != null);
    }

    public static void CreateData() { CreateData(Path.Combine(Root(), "src", "Source")); }
    public static void CreateData(string folder)
    {
        string old = Directory.GetCurrentDirectory();
        // The working directory changes only for the createData calls, and the finally block
        // restores it even when one of them throws.
        Directory.SetCurrentDirectory(folder);
        try
        {
            ControlConfigGun.createDataGun(); ControlConfigHeroes.createData(); ControlConfigZombie.createData();
            ControlConfigItemGame.createData(); ControlConfigMecha.createDataMecha(); ControlConfigCampaign.createData();
            ControlConfigDailyMission.createData(); ControlConfigAchivement.createData();
        }
        finally { Directory.SetCurrentDirectory(old); }
    }

    // The screen as text: each active object's path with its text or sprite name.
    public static string Show()
    {
        StringBuilder b = new StringBuilder();
        // The header line gives the scene name and the coin, gem and day counts from ConfigGame.
        b.AppendLine("scene " + SceneManager.current + "  coin " + ConfigGame.getCoin() + "  gem " + ConfigGame.getGem() + "  day " + ConfigGame.getDay());
        foreach (GameObject go in PlayerLoop.AllObjects())
        {
            if (!go.activeInHierarchy) continue;
            List<string> parts = new List<string>();
            tk2dTextMesh t = go.GetComponent<tk2dTextMesh>();
            if (t != null && t.text != "") parts.Add("\"" + t.text + "\"");
            tk2dBaseSprite s = go.GetComponent<tk2dBaseSprite>();
            // A sliced sprite also shows its width (dimensions.x) after the sprite name.
            if (s != null && s.spriteName != null) parts.Add("[" + s.spriteName + (s is tk2dSlicedSprite ? " " + ((tk2dSlicedSprite)s).dimensions.x : "") + "]");
            Spine.Unity.SkeletonAnimation skeleton = go.GetComponent<Spine.Unity.SkeletonAnimation>();
            // A Spine object shows its animation state and its position with the fractions cut
            // off.
            if (skeleton != null) parts.Add("{" + skeleton.state + "} at " + (int)go.transform.position.x + "," + (int)go.transform.position.y);
            if (go.GetComponent<tk2dUIItem>() != null) parts.Add(Clickable(go) ? "(button)" : "(button off)");
            b.AppendLine(PathOf(go) + (parts.Count > 0 ? "  " + string.Join(" ", parts) : ""));
        }
        // Shows at most the last ten sounds: with 13 played, Skip(3) leaves the last 10. Math.Max
        // keeps the skip count from going negative when fewer than ten were played.
        if (AudioSource.played.Count > 0) b.AppendLine("sound: " + string.Join(", ", AudioSource.played.Skip(Math.Max(0, AudioSource.played.Count - 10))));
        return b.ToString();
    }

    public static int Main(string[] args)
    {
        // Writes the config data and exits without starting a scene.
        if (args.Length > 0 && args[0] == "createdata") { CreateData(); Console.WriteLine("config data written"); return 0; }
        Start(args.Length > 0 ? args[0] : "IntroScreen");
        // Two frames run after the first load, matching what the load command does.
        Frames(2);
        string line;
        // Ends when the game asks to quit or standard input closes.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Splits into the command word and the rest of the line; the rest is trimmed again.
            string[] w = line.Trim().Split(' ', 2);
            string arg = w.Length > 1 ? w[1].Trim() : "";
            switch (w[0])
            {
                case "click": if (!Click(arg)) Console.WriteLine("no button " + arg); break;
                case "stick":
                    string[] xy = arg.Split(' ');
                    if (xy.Length < 2) { Console.WriteLine("stick takes x and y"); break; }
                    // InvariantCulture makes "0.5" parse the same on any system locale, and bad
                    // numbers throw.
                    Stick(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                // Any word other than "on" releases the zone.
                case "fire": Zone(0, arg == "on"); break;
                case "melee": Zone(1, arg == "on"); break;
                // The button is held for exactly one frame and then cleared.
                case "button": CFInput.buttonsDown.Add(arg); Frames(1); CFInput.buttonsDown.Clear(); break;
                case "key":
                    KeyCode key;
                    // Key names are matched without regard to case.
                    if (!Enum.TryParse(arg, true, out key)) { Console.WriteLine("no key " + arg); break; }
                    Key(key);
                    break;
                case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                // currentScreen is set before the load so that it names the new scene while that
                // scene loads and runs its frames.
                case "load": LockScene.currentScreen = arg; SceneManager.LoadScene(arg); Frames(2); break;
                case "show": Console.Write(Show()); break;
                case "quit": return 0;
                // Blank lines are ignored without any message.
                case "": break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
        }
        return 0;
    }
}
