// The start: the host's part of the engine. It builds the named scene, runs the frames and passes
// typed commands in, one a line: wait SECONDS, click NAME, drag NAME FRACTION, back, show NAME, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Sets up the scene first, then runs one command per input line until a quit command sets
    /// Engine.quit or standard input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        string scene = "Menu";
        string prefs = "PlayerPrefs.txt";
        // "--prefs" takes the following argument as the preferences path; any other argument
        // replaces the scene, so the last one wins: "Game --prefs p.txt" loads Game with p.txt.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs")
                prefs = args[++i];
            else
                scene = args[i];
        }
        Start(scene, prefs);
        string line;
        // Engine.quit is tested before reading, so no further line is read once "quit" has run.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line.Trim());
    }

    public static void Start(string scene, string prefs)
    {
        // Set before the scene loads, so preferences read while it is built come from this file.
        PlayerPrefs.path = prefs;
        // Cleared so that an earlier quit does not end the new run's command loop at once.
        Engine.quit = false;
        Engine.BuildScene = Scenes.Build;
        Engine.Load(scene);
        // One frame runs before any command, so the first command sees a scene that has already
        // had a frame.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Only the first space splits the line, so the name keeps any later spaces: "drag
        // SoundSlider 0.5" gives command "drag" and name "SoundSlider 0.5".
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string name = space < 0 ? "" : line.Substring(space + 1);
        if (command == "wait")
        {
            // Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames, while
            // "wait 0.004" rounds to 0 and runs none.
            for (int i = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 60); i > 0; i--)
                Engine.Frame();
        }
        else if (command == "click")
            Click(Active(name), "OnMouseDown", "OnMouseUp");
        else if (command == "drag")
            Drag(Active(name.Substring(0, name.LastIndexOf(' '))), float.Parse(name.Substring(name.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture));
        else if (command == "back")
        {
            // The key is set and then a frame runs, in which MScene.Update can see Escape and call
            // OnBackClick.
            Input.pressed = KeyCode.Escape;
            Engine.Frame();
        }
        else if (command == "show")
            Show(name);
        else if (command == "quit")
            Engine.quit = true;
        else if (command != "")
            Console.WriteLine("unknown command: " + line);
    }

    // Along the slider to that fraction of its width.
    private static void Drag(GameObject slider, float fraction)
    {
        if (slider == null)
            return;
        Engine.RunStarts();
        Bounds bounds = slider.renderer.bounds;
        // Aims at the left edge plus that fraction of the width, at mid-height, in screen
        // coordinates. MSlider converts it back: fraction 0.25 on a bar from x 0 to 4 gives world
        // x 1 and value 0.25.
        Input.mousePosition = Camera.main.WorldToScreenPoint(bounds.min + new Vector3(bounds.size.x * fraction, bounds.size.y / 2));
        Click(slider, "OnMouseDown", "OnMouseDrag", "OnMouseUp");
    }

    // The mouse messages in turn on the object, then a frame.
    private static void Click(GameObject g, params string[] messages)
    {
        if (g == null)
            return;
        Engine.RunStarts();
        // The messages go out in the order given, so an MButton calls onDown before onClick.
        foreach (string message in messages)
            Engine.SendAll(g, message);
        Engine.Frame();
    }

    private static GameObject Active(string name)
    {
        // Find returns only active objects, so a control in a hidden window is reported and
        // nothing is clicked.
        GameObject g = GameObject.Find(name);
        if (g == null)
            Console.WriteLine("no active object " + name);
        return g;
    }

    // The object's state: active, position, sprite, label text, colour, sorting order, scripts.
    private static void Show(string name)
    {
        // FindAny, unlike the Find used for clicks, also returns inactive objects, so hidden
        // windows can be inspected.
        GameObject g = Engine.FindAny(name);
        if (g == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        string text = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " position " + g.transform.position;
        // The cast gives null for a label's MeshRenderer, so only sprites print their sprite and
        // colour.
        SpriteRenderer sprite = g.renderer as SpriteRenderer;
        if (sprite != null)
            text += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + " " + sprite.color;
        if (g.GetComponent<MLabel>() != null)
            text += " text \"" + g.GetComponent<MLabel>().text + "\"";
        if (g.renderer != null)
            text += " material " + g.renderer.material.color + " order " + g.renderer.sortingOrder + (g.renderer.enabled ? "" : " hidden");
        if (g.GetComponent<Camera>() != null)
            text += " size " + g.GetComponent<Camera>().orthographicSize.ToString(CultureInfo.InvariantCulture);
        // Inactive children are included but then filtered out, so only scripts on the object
        // itself are listed, disabled ones marked.
        foreach (MonoBehaviour script in g.GetComponentsInChildren<MonoBehaviour>(true))
            if (script.gameObject == g)
                text += " " + script.GetType().Name + (script.enabled ? "" : "(disabled)");
        Console.WriteLine(text);
    }
}
