// The start: does the Unity player's part and no more. It registers the scenes in build order, loads
// build index 0, runs frames for the commands read from standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Whether the frame just run was the first one of a newly loaded scene; frame has then already
    /// printed the screen, so run does not print it a second time.
    /// </summary>
    static bool shown;

    public static void Main()
    {
        start();
        string line;
        // Each line of standard input is one command, and the loop ends when ReadLine gives null
        // at the end of input.
        while ((line = Console.ReadLine()) != null)
        {
            run(line);
        }
    }

    public static void start()
    {
        // Scenes are registered only while none are, so calling start again does not register them
        // a second time.
        if (SceneManager.names.Count == 0)
        {
            Scenes.register();
        }
        Engine.loadScene(0);
        // One frame runs right after the load, so the first scene's Start calls run and its screen
        // is printed.
        frame();
    }

    public static void run(string command)
    {
        // Only the first word is split off: "tap Play Again" gives the command "tap" and the
        // argument "Play Again", and a bare "wait" gives an empty argument.
        string[] words = command.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        Console.WriteLine("> " + command.Trim());
        if (words[0] == "wait")
        {
            frames(argument, false);
        }
        else if (words[0] == "hold")
        {
            // mouseDown lasts for the first frame only, because frame clears it; frames sets
            // mouseHeld again before every frame.
            Input.mouseDown = true;
            frames(argument, true);
        }
        else if (words[0] == "click")
        {
            Input.mouseDown = true;
            Input.mouseHeld = true;
            frame();
        }
        else if (words[0] == "key")
        {
            Input.keysDown.Add(argument);
            frame();
        }
        else if (words[0] == "tap")
        {
            tap(argument);
            frame();
        }
        else
        {
            Console.WriteLine("commands: wait S, click, hold S, key K, tap NAME");
            return;
        }
        // loadScene runs at the end of a frame and sets loadedAt to that frame's count, so equal
        // counts mean the command has just switched scenes. One more frame then runs the new
        // scene's Start and prints the new screen.
        if (Engine.loadedAt == Engine.frameCount)
        {
            frame();
        }
        // Otherwise the screen is printed here once per command, unless frame has already printed
        // it.
        if (!shown)
        {
            show();
        }
    }

    static void frames(string seconds, bool held)
    {
        // Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames and "wait
        // 0.005" runs none. The invariant culture reads "0.5" the same in every locale, and an
        // empty or non-numeric argument makes double.Parse throw.
        int count = (int)Math.Round(double.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 60);
        for (int i = 0; i < count; i++)
        {
            // frame clears mouseHeld after each frame, so a hold must set it again here for every
            // frame.
            Input.mouseHeld = held;
            frame();
        }
    }

    // A scene is shown once its first frame has run.
    static void frame()
    {
        Engine.frame();
        // Input counts for one frame only; clearing it here keeps a click or a key from repeating
        // on later frames.
        Input.mouseDown = false;
        Input.mouseHeld = false;
        Input.keysDown.Clear();
        // Trace: loadScene at the end of frame 5 sets loadedAt to 5, and the next frame is 6, so
        // shown is true and the new scene is printed.
        shown = Engine.loadedAt == Engine.frameCount - 1;
        if (shown)
        {
            show();
        }
    }

    static void tap(string name)
    {
        // A copy is walked, so a handler that adds or removes objects does not disturb the loop.
        foreach (GameObject obj in Engine.objects.ToArray())
        {
            // The first active object that has this name and a Button or Toggle wins. In main
            // every pause screen and the lose screen have a button named Play, and only an active
            // one counts.
            if (obj.name == name && obj.activeInHierarchy)
            {
                Button button = obj.GetComponent<Button>();
                Toggle toggle = obj.GetComponent<Toggle>();
                if (button != null)
                {
                    button.onClick.Invoke();
                    return;
                }
                if (toggle != null)
                {
                    // The toggle is flipped before its listeners run, so they see the new value.
                    toggle.isOn = !toggle.isOn;
                    toggle.onValueChanged.Invoke();
                    return;
                }
            }
        }
        Console.WriteLine("no " + name + " to tap here");
    }

    public static void show()
    {
        Console.WriteLine("== " + SceneManager.names[SceneManager.current]);
        List<string> buttons = new List<string>();
        foreach (GameObject obj in Engine.objects)
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            Text text = obj.GetComponent<Text>();
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            Image image = obj.GetComponent<Image>();
            Toggle toggle = obj.GetComponent<Toggle>();
            if (text != null && text.enabled)
            {
                Console.WriteLine("  " + obj.name + ": " + text.text.Replace("\n", "\\n"));
            }
            if (obj.GetComponent<Button>() != null)
            {
                buttons.Add(obj.name);
            }
            if (toggle != null)
            {
                buttons.Add(obj.name + (toggle.isOn ? " [on]" : " [off]"));
            }
            if (image != null && image.enabled && image.sprite != null)
            {
                Console.WriteLine("  " + obj.name + ": " + image.sprite.name + " " + colourName(image.color));
            }
            if (SceneManager.current != Scenes.MAIN && renderer != null && renderer.sprite != null)
            {
                Console.WriteLine("  " + obj.name + ": " + renderer.sprite.name + " " + colourName(renderer.color));
            }
            // In main, moving objects are listed instead of sprites: clones made at run time and
            // the scrolling scenery, each with its tag and position.
            if (SceneManager.current == Scenes.MAIN && (obj.name.EndsWith("(Clone)") || obj.GetComponent<Scroller>() != null))
            {
                Console.WriteLine("  " + obj.name + " " + obj.tag + " " + obj.transform.position);
            }
        }
        if (SceneManager.current == Scenes.MAIN && Player.player != null)
        {
            Console.WriteLine("  player " + Player.player.transform.position + " health " + Player.player.health.ToString("0") + " (" + colourName(Game.game.healthBar.color) + ")");
        }
        Console.WriteLine("  buttons: " + string.Join(", ", buttons));
    }

    static string colourName(Color colour)
    {
        // A colour is named only on an exact match: (1, 0, 0, 1) gives "red", but (1, 0, 0, 0.5)
        // falls through to the RGBA form.
        string[] names = { "white", "blue", "cyan", "green", "magenta", "red", "yellow" };
        Color[] colours = { Color.white, Color.blue, Color.cyan, Color.green, Color.magenta, Color.red, Color.yellow };
        for (int i = 0; i < colours.Length; i++)
        {
            if (colours[i] == colour)
            {
                return names[i];
            }
        }
        return colour.ToString();
    }
}
