/*
 * The start: does Unity's part for the game's scripts. It builds each scene (Scenes), runs the
 * frames at 60 a second, turns typed commands into taps and button presses, and prints what the
 * screen shows after each command, closed by an empty line.
 *   wait S           S seconds of game
 *   tap left|right   a touch at a quarter or three quarters of the screen's width, then one frame
 *   press METHOD     a UI button: that public method of the scene's behaviour that has it, then one frame
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each frame is a sixtieth of a second, and wait turns its seconds into a count of these
    /// frames.
    /// </summary>
    const float FrameTime = 1f / 60f;

    static void Main()
    {
        // This is set before anything is printed, so numbers formatted with patterns such as 0.##
        // use a dot as the decimal sign on any machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // This must come before Begin, because Begin loads the first scene at once and the engine
        // builds each scene's objects through this hook.
        SceneManager.build = Scenes.Build;
        Engine.Begin("Splash");
        Show();
        // The screen is printed after every line read, even one that is no command. When input
        // ends, Quit destroys the scene, saves PlayerPrefs and exits.
        for (string line; (line = Console.ReadLine()) != null; Show())
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        Application.Quit();
    }

    static void Run(string[] words)
    {
        // A line that is not exactly two words gets an empty verb, so it falls through to the help
        // line.
        string verb = words.Length == 2 ? words[0] : "";
        if (verb == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Seconds are rounded to whole frames: wait 1.5 gives 90 frames, while wait 0.005
            // gives Round(0.3), which is 0, so no frame runs.
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Engine.Frame(FrameTime);
        }
        else if (verb == "tap" && (words[1] == "left" || words[1] == "right"))
        {
            // Screen.width is 1080 in the stubs, so left is x 270 and right is x 810. The touch
            // lasts only this frame, since Frame clears the touches when it ends.
            Input.Begin(new Vector2(Screen.width * (words[1] == "left" ? 0.25f : 0.75f), 0f));
            Engine.Frame(FrameTime);
        }
        else if (verb == "press")
        {
            // This takes the first behaviour, in All's depth-first order, on an active object
            // whose own type declares a public instance method of that name. DeclaredOnly keeps
            // inherited methods such as StartCoroutine from matching.
            MonoBehaviour button = Engine.All().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            // No method is called and no frame runs, but the screen is still printed after the
            // return.
            if (button == null)
            {
                Console.WriteLine("no button " + words[1] + " here");
                return;
            }
            // If the method throws, Call writes the exception to the error stream and the frame
            // still runs.
            Engine.Call(button, words[1]);
            Engine.Frame(FrameTime);
        }
        else
            Console.WriteLine("commands: wait S, tap left, tap right, press METHOD");
    }

    /// <summary>Active, and under no disabled Canvas.</summary>
    static bool Shows(GameObject g)
    {
        // This walks from the object itself up to its root, so a disabled Canvas on it or on any
        // ancestor hides it even while it is active.
        for (Transform t = g.transform; t != null; t = t.parent)
            if (t.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) return false;
        // Object's bool conversion also counts a destroyed object as not shown.
        return g && g.activeInHierarchy;
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.current);
        foreach (GameObject g in Engine.All().Where(g => g.GetComponent<Text>() != null && Shows(g)))
            Console.WriteLine($"text {g.name}: {g.GetComponent<Text>().text}");
        Console.WriteLine("shows: " + string.Join(", ", Scenes.shown.Where(Shows).Select(g => g.name)));
        // The round's lines need the Main scene's player, camera and background, so they print
        // only in that scene.
        if (SceneManager.current == "Main") ShowRound();
        Console.WriteLine();
    }

    static void ShowRound()
    {
        GameObject player = StartGame.Player;
        Vector3 p = player.transform.position;
        Quaternion turn = player.transform.rotation;
        AudioSource audio = player.GetComponent<AudioSource>();
        // The tilt is the angle about z for a rotation about z alone: with z = sin 15° and w = cos
        // 15° it prints 30.
        Console.WriteLine($"player {player.name} x {p.x:0.##} z {p.z:0.##} {(player.activeInHierarchy ? "shown" : "hidden")}, tilt {2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI:0}"
            + $", camera z {GameObject.FindGameObjectWithTag("MainCamera").transform.position.z:0.##}");
        // The next tower is the active one with the lowest z that is at most one unit behind the
        // player. A player at z 10 skips a tower at 8.5 but takes one at 9.5.
        TransformY next = Engine.All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<TransformY>())
            .Where(t => t != null && t.transform.position.z >= p.z - 1f).OrderBy(t => t.transform.position.z).FirstOrDefault();
        if (next != null)
            Console.WriteLine($"next tower z {next.transform.position.z:0.##} rows y {next.transform.position.y:0.##} blocks x "
                + string.Join(" ", next.rowsArray.Where(r => r.activeSelf).Select(r => r.transform.position.x)));
        var floors = Engine.All().Where(g => g.GetComponent<RowFloorColors>() != null && g.activeInHierarchy).Select(g => g.transform.position.z);
        // Only copies count here. The prefab's Rows sit under Towers under the Prefabs holder, so
        // their grandparent is not null, while a Towers copy at the root has a null grandparent.
        var towers = Engine.All().Where(g => g.GetComponent<TransformY>() != null && g.transform.parent.parent == null).ToList();
        Console.WriteLine($"track: floor z {string.Join(" ", floors)}, towers {towers.Count(t => t.activeInHierarchy)} of {towers.Count}"
            + $", palette rows {RowColors._counter} floor {RowFloorColors.counter} pieces {RowManager.lastPrefabIndex}, objects {Engine.All().Count()}");
        GameObject background = Engine.All().First(g => g.GetComponent<BackgroundController>() != null);
        Color32 bottom = background.GetComponent<Renderer>().material.GetColor("_Color2"), floor = RowFloorColors.bottomColor;
        Console.WriteLine($"background z {background.transform.position.z:0.##} bottom {bottom.r} {bottom.g} {bottom.b}, floor bottom {floor.r} {floor.g} {floor.b}");
        // The bool conversion skips both a missing and a destroyed explosion before its position
        // is read.
        if (EndGame.explosionInstance && EndGame.explosionInstance.activeInHierarchy)
            Console.WriteLine($"explosion z {EndGame.explosionInstance.transform.position.z:0.##}");
        Console.WriteLine($"time scale {Time.timeScale}{(AudioListener.pause ? ", audio paused" : "")}"
            + $"{(audio.mute ? ", player muted" : "")}{(audio.paused ? ", player audio paused" : "")}");
    }
}
