// The console player: does the Unity engine's part for the game's scripts (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the game's scripts from lines of text, one frame per line. A line may click, trigger,
/// collide, advance the clock or request a scene; then scripts get Update, due coroutines resume,
/// scripts get OnGUI, and the names of enabled textures are printed. Load builds each scene's
/// scripts, textures and colliders, and it must run before any frame because the loop reads the
/// lists it fills. Scene changes wait until the end of the frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// Order matters: Application.LoadLevel(string) and Load both use a name's index here, so
    /// "level1" is scene 2.
    /// </summary>
    static readonly string[] build = { "MainMenu", "Reset", "level1", "level2", "level3", "level4" };

    static List<MonoBehaviour> scripts;
    static List<GUITexture> textures;
    /// <summary>
    /// Each pending coroutine, with the clock time at which it resumes.
    /// </summary>
    static List<(float time, IEnumerator routine)> coroutines;
    /// <summary>
    /// Seconds of game time, moved only by "wait" lines; Run resets it because it is static and
    /// outlives a run.
    /// </summary>
    static float time;

    public static void Main(string[] args) => Run(args, Console.In);

    public static void Run(string[] args, TextReader input)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Screen.width = Option(args, "-screen-width", 1280);
        Screen.height = Option(args, "-screen-height", 720);
        Application.scenes = build;
        time = 0;
        Load(0);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // The appended empty word gives a blank line a words[0], and "enter" with no tag
            // passes an empty tag rather than failing.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
            // Set on every line, so a click holds for that one frame only.
            Input.mouseDown = words[0] == "click";
            if (Input.mouseDown)
            {
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            }
            if (words[0] == "enter")
            {
                Send("OnTriggerEnter", new Collider { gameObject = new GameObject { tag = words[1] } });
            }
            if (words[0] == "hit")
            {
                Send("OnCollisionEnter", new Collision());
            }
            if (words[0] == "wait")
            {
                time += float.Parse(words[1]);
            }
            if (words[0] == "load")
            {
                Application.LoadLevel(words[1]);
            }
            Send("Update");
            // A snapshot, so routines that Resume re-adds, even with no wait, run on a later line
            // rather than this one; a 1.5 second wait started at time 0 runs once the waits total
            // 1.5.
            foreach (var coroutine in coroutines.Where(c => c.time <= time).ToList())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.routine);
            }
            Send("OnGUI");
            Console.WriteLine("shown: " + string.Join(" ", textures.Where(t => t.enabled).Select(t => t.name)));
            // A request made during this frame, by a script or a "load" line, loads only after the
            // frame's output is printed.
            if (Application.requested is int scene)
            {
                Load(scene);
            }
        }
    }

    static int Option(string[] args, string name, int value)
    {
        int i = Array.IndexOf(args, name);
        // A flag given last, with no value after it, throws here.
        return i < 0 ? value : int.Parse(args[i + 1]);
    }

    static void Load(int index)
    {
        // Cleared first, so a request made by the new scene's Main or Start loads at the end of
        // the next frame.
        Application.requested = null;
        Console.WriteLine("scene " + build[index]);
        scripts = new List<MonoBehaviour>();
        textures = new List<GUITexture>();
        coroutines = new List<(float, IEnumerator)>();
        // The collider list is static and shared with Physics.Raycast, so boxes from the old scene
        // would still be hit.
        Physics.colliders.Clear();
        if (index == 0)
        {
            scripts.Add(new LevelSelectBackground { selectionLevelBG = new Texture { name = "selectionLevelBG" } });
            var menu = new MenuLevelLock();
            for (int level = 1; level <= 6; level++)
            {
                foreach (string state in new[] { "Unlocked", "Locked" })
                {
                    var texture = new GUITexture { gameObject = new GameObject { name = "level" + level + state } };
                    // Each level starts with only its Locked texture enabled.
                    texture.enabled = state == "Locked";
                    // Sets the MenuLevelLock field named like the texture, for example
                    // level3Locked; a missing field makes GetField return null and SetValue throw.
                    typeof(MenuLevelLock).GetField(texture.name).SetValue(menu, texture);
                    textures.Add(texture);
                }
                var box = new GameObject { name = "Level" + level + "Collider" };
                typeof(MenuLevelLock).GetField("level" + level + "Collider").SetValue(menu, box);
                // Three columns 320 pixels apart in two rows: level 1 centers at (320, 480) and
                // level 5 at (640, 240). The box's near face is at depth 9.5, which a ray from
                // depth 0 reaches.
                var center = new Vector3(320 + 320 * ((level - 1) % 3), 480 - 240 * ((level - 1) / 3), 10);
                Physics.colliders.Add(new Collider { gameObject = box, center = center, size = new Vector3(200, 150, 1) });
            }
            scripts.Add(menu);
        }
        else if (index == 1)
        {
            scripts.Add(new DeleteAllPrefs());
        }
        else if (index < 5)
        {
            // Scenes 2 to 4 get Level1_Unlocker to Level3_Unlocker; level4 (index 5) gets no
            // script.
            scripts.Add((MonoBehaviour)Activator.CreateInstance(Type.GetType("Level" + (index - 1) + "_Unlocker")));
        }
        // Every script gets Main before any script gets Start.
        Send("Main");
        Send("Start");
    }

    /// <summary>
    /// Sends a message to each script that has a method of that name, whatever its access; a method
    /// that returns IEnumerator runs as a coroutine.
    /// </summary>
    static void Send(string message, params object[] arguments)
    {
        foreach (MonoBehaviour script in scripts)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing method gives null, which is not an IEnumerator, so that script is skipped;
            // the argument count must match the method's parameters.
            if (method?.Invoke(script, arguments) is IEnumerator routine)
            {
                Resume(routine);
            }
        }
    }

    static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // A routine that yields WaitForSeconds resumes that many seconds later, any other
            // yielded value resumes on the next line, and a finished routine is dropped.
            coroutines.Add((time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
        }
    }
}
