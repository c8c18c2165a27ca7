// The host's commands: what Unity's player loop and input would do, a line at a time (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Turns each text command into engine frames with chosen keys held and axis values set; Start must
/// run before Execute so that the scene builder is set and a scene is open.
/// </summary>
public static class HostRunner
{
    /// <summary>
    /// These empty inputs are shared by every frame that has nothing pressed, so they must stay
    /// empty.
    /// </summary>
    static readonly KeyCode[] noKeys = new KeyCode[0];
    static readonly Dictionary<string, float> noAxes = new Dictionary<string, float>();

    /// <summary>Starts a run at the named scene; any scene but Loading is played as the editor does, in designer mode.</summary>
    public static void Start(string scene, bool switchMode)
    {
        Engine.Reset();
        Scenes.DesignerMode = scene != "Loading";
        Scenes.SwitchMode = switchMode;
        Engine.SceneBuilder = Scenes.For;
        Engine.Open(scene);
    }

    public static void Execute(string line)
    {
        // Splitting with empty entries removed lets extra spaces pass between words; a blank line
        // or one starting with # does nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                // Seconds become whole frames, so 'wait 0' still runs one frame.
                case "wait": Frames(Seconds(words[1]), noKeys, noAxes); break;
                case "key": Hold(Key(words[1]), 1); break;
                // 'hold KEY S' keeps the key down for S seconds' worth of frames, then releases it
                // for one frame.
                case "hold": Hold(Key(words[1]), Seconds(words[2])); break;
                case "axis":
                    var axis = new Dictionary<string, float> { [words[1]] = Number(words[2]) };
                    // The axis keeps its value for the given seconds, or for one frame when no
                    // time is given; then one frame runs with no axes.
                    Frames(words.Length > 3 ? Seconds(words[3]) : 1, noKeys, axis);
                    Frames(1, noKeys, noAxes);
                    break;
                case "point": Engine.PointAt(Named(words)); break;
                // The pointer is moved onto the object first, so the one-frame mouse press happens
                // with the pointer on it.
                case "click": Engine.PointAt(Named(words)); Hold(KeyCode.Mouse0, 1); break;
                case "press": Press(words[1]); break;
                case "look": Look(); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine($"cannot do '{line.Trim()}': {e.Message}");
        }
    }

    static void Frames(int count, KeyCode[] keys, Dictionary<string, float> axes)
    {
        // Stops early once the game has quit, so a long wait ends with the run.
        for (int i = 0; i < count && !Engine.HasQuit; i++) Engine.Frame(keys, axes);
    }

    // The key is down for the given frames, then up for one
    static void Hold(KeyCode key, int frames)
    {
        Frames(frames, new[] { key }, noAxes);
        Frames(1, noKeys, noAxes);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Divides seconds by the engine step and rounds to whole frames, never fewer than one.
    /// </summary>
    static int Seconds(string word) => Math.Max(1, (int)Math.Round(Number(word) / Engine.Step));

    static KeyCode Key(string word)
    {
        if (Engine.TryKey(word, out KeyCode key)) return key;
        throw new ArgumentException("no such key: " + word);
    }

    static GameObject Named(string[] words)
    {
        // The optional third word is a 1-based count among active objects of that name, so 'click
        // Star 2' takes the second; 0 or less takes the first, because Skip ignores a negative
        // count.
        int n = words.Length > 2 ? int.Parse(words[2]) : 1;
        GameObject found = Engine.ActiveObjects.Where(go => go.name == words[1]).Skip(n - 1).FirstOrDefault();
        return found ?? throw new ArgumentException($"no active object '{words[1]}' number {n}");
    }

    static void Press(string name)
    {
        // Only active objects registered through the scene's Button calls count, so an object of
        // the same name without a handler is passed over.
        GameObject button = Engine.ActiveObjects.FirstOrDefault(go => go.name == name && Scenes.Buttons.ContainsKey(go));
        if (button == null) throw new ArgumentException("no active button " + name);
        // The handler runs directly, with no frame and no pointer; its exceptions go to
        // Engine.Report instead of to Execute's message.
        try { Scenes.Buttons[button](); }
        catch (Exception e) { Engine.Report(e); }
    }

    static void Look()
    {
        Console.WriteLine("scene: " + Engine.SceneName);
        foreach (GameObject go in Engine.ActiveObjects)
        {
            Text text = go.GetComponent<Text>();
            // An object with both a Text and a TextMeshProUGUI prints two lines; the component's
            // bool test skips whichever is missing.
            if (text) Console.WriteLine($"{go.name}: {text.text}");
            TextMeshProUGUI tmp = go.GetComponent<TextMeshProUGUI>();
            if (tmp) Console.WriteLine($"{go.name}: {tmp.text}");
        }
    }
}
