// The start: plays the engine's part for the scripts of src/. It builds each scene's named objects,
// hands on the commands read from standard input (see README) and plays frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Screen.width = 1280;
Screen.height = 720;
Scenes.Load("MenuPage");
Scenes.Show();
string line;
while (!Application.QuitAsked && (line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries lets words be split by several spaces; a blank line or a lone word such
    // as "frames" is skipped here, before the echo.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 2) continue;
    Console.WriteLine("> " + line);
    try
    {
        switch (words[0])
        {
            // Enum.Parse throws on a key outside KeyCode, caught below; a key counts as down only
            // in the next played frame, so a press alone changes nothing shown.
            case "press": Input.Press(Enum.Parse<KeyCode>(words[1])); break;
            case "click": Scenes.Click(words[1]); break;
            // A count that is not a number throws; zero or a negative count plays no frame.
            case "frames": Scenes.Frames(int.Parse(words[1])); break;
            // Needs a third word: "pref Sounds" alone throws IndexOutOfRangeException, which is
            // printed as an error.
            case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
            case "net":
                // Any word but lan or carrier, such as "net off", sets NotReachable.
                Application.internetReachability = words[1] == "lan" ? NetworkReachability.ReachableViaLocalAreaNetwork
                    : words[1] == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
                break;
            // continue skips the Show below, so an unknown command prints no state.
            default: Console.WriteLine("unknown command"); continue;
        }
    }
    catch (Exception e)
    {
        // Scripts run through reflection, both in Click and in frames, which wraps their
        // exceptions in TargetInvocationException; the inner exception carries the script's own
        // message.
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    Scenes.Show();
}

public static class Scenes
{
    /// <summary>
    /// Name of the level whose objects are in the scene; Sync compares it with loadedLevelName to
    /// notice a level a script asked for.
    /// </summary>
    static string built;

    // Takes the old scene's objects away and builds the objects that the level's scripts look up
    // by name or have set in the Inspector.
    public static void Load(string level)
    {
        Engine.Clear();
        // Setting both names at once keeps Sync from rebuilding the level just loaded.
        Application.loadedLevelName = built = level;
        switch (level)
        {
            case "MenuPage":
                // Sounds gives the script a separate SoundsBG object with an AudioSource, in the
                // way a field is filled in the Inspector.
                Add("GuiMenuPagScript").AddComponent<GuiMenuPagScript>().SoundsBG = Sounds();
                // The exit panel starts off screen at x 1500; the menu test expects it back there
                // after PanelReturn_No.
                Add("ExitPanel", 1500);
                break;
            case "LoadingScreen":
                Add("LoadingScreen").AddComponent<LoadingScreen>();
                break;
            case "PLayAreaPage":
                Add("GuiPlayAreaScript").AddComponent<GuiPlayAreaScript>();
                Add("HELP BACKGROUND").AddComponent<TweenPosition>().enabled = false;
                Add("HELP BACKGROUND2").AddComponent<TweenPosition>().enabled = false;
                Add("ExitPanel", 1500);
                Add("HighScorePopUp", -25.9f, -700);
                Add("playPauseButton").AddComponent<UISprite>().spriteName = "pause1";
                Add("GoldenSparksInstaciation").AddComponent<GoldenSparksInstaciation>();
                // These two names begin with a space, and the sparks test looks them up that way,
                // expecting clones at their points.
                Add(" GoldenSparksInstaciation1", -300, 200);
                Add(" GoldenSparksInstaciation2", 300, 200);
                Add("Game_Overpopup").AddComponent<Game_Overpopup>();
                break;
            case "Upgrade__page":
                Add("GuiUpgrades").AddComponent<GuiUpgrades>().SoundsBG = Sounds();
                Add("PLayerLabel").AddComponent<PLayerLabel>();
                Add("Player_0").AddComponent<Animation>();
                Add("play Button");
                Add("pauseLabel");
                Add("PAUSE BUTTON");
                Add("muteSymbol").AddComponent<UISprite>();
                Add("popup").AddComponent<TweenPosition>().enabled = false;
                var ball = Add("UpgradePageAnim");
                ball.AddComponent<Animation>();
                ball.AddComponent<UpgradePageAnim>();
                Add("rotations").AddComponent<rotations>();
                for (int i = 1; i <= 4; i++) Add("Player_" + i);
                break;
            default:
                Console.WriteLine($"no script of src/ belongs to {level}: the scene is empty");
                break;
        }
    }

    // Plays frames of 1/60 second, loading the level that a script asks for after its frame.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Sync after each frame makes a level asked for in one frame the scene of the next;
            // the rest of the count plays there.
            Engine.Frame(1 / 60f);
            Sync();
        }
    }

    // Calls the public method of that name, as the UI button wired to it does.
    public static void Click(string name)
    {
        // First behaviour in scene order, active or not, enabled or not, whose own class declares
        // a public instance method of that name; DeclaredOnly keeps inherited members such as
        // StartCoroutine out.
        var behaviour = Engine.Scene.SelectMany(g => g.components).OfType<MonoBehaviour>()
            .FirstOrDefault(b => b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (behaviour == null) Console.WriteLine($"no behaviour of {built} has {name}");
        else behaviour.GetType().GetMethod(name).Invoke(behaviour, null);
        Sync();
    }

    public static void Show()
    {
        Console.WriteLine($"level {Application.loadedLevelName}, timeScale {Time.timeScale}");
        foreach (var go in Engine.Scene)
        {
            var rotation = go.transform.eulerAngles.magnitude > 0 ? ", rotation " + go.transform.eulerAngles : "";
            var hidden = go.activeSelf ? "" : " (inactive)";
            Console.WriteLine($"  {go.name}{hidden} at {go.transform.position}{rotation}{string.Concat(go.components.Select(Describe))}");
        }
        // Drawn holds only what the last frame's OnGUI drew, since Frame clears it first.
        foreach (var drawn in GUI.Drawn) Console.WriteLine("  drawn " + drawn);
        if (Application.OpenedURL != null) Console.WriteLine("  opened " + Application.OpenedURL);
        // Cleared after printing, so each OpenURL call is shown once.
        Application.OpenedURL = null;
        if (Application.QuitAsked) Console.WriteLine("  quit asked");
    }

    static string Describe(Component c) => c switch
    {
        UISprite s => ", sprite " + s.spriteName,
        AudioSource a => ", mute " + a.mute,
        TweenPosition t => ", tween enabled " + t.enabled,
        Animation a when a.Playing != null => ", playing " + a.Playing,
        PLayerLabel => ", choice " + PLayerLabel.SelChar,
        _ => "",
    };

    static void Sync()
    {
        if (Application.loadedLevelName != built) Load(Application.loadedLevelName);
    }

    static GameObject Add(string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Sounds()
    {
        var sounds = Add("SoundsBG");
        sounds.AddComponent<AudioSource>();
        return sounds;
    }
}
