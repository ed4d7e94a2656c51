// The start: plays the Unity player's part. It builds the scene, then reads commands from standard input,
// one a line: step N, tap NAME, hold, release, swipe left|right, show. At the end of input it saves the
// PlayerPrefs, as a Unity player does on quit.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
        PlayerPrefs.Save();
    }

    /// <summary>Carries out one command line.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int count;
        if (words.Length == 0) return;
        if (words[0] == "step" && words.Length == 2 && int.TryParse(words[1], out count)) Steps(count);
        else if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
        else if (words[0] == "hold") Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
        else if (words[0] == "release") Input.touches = new Touch[0];
        else if (words[0] == "swipe" && words.Length == 2 && (words[1] == "left" || words[1] == "right")) Swipe(words[1] == "left" ? -40 : 40);
        else if (words[0] == "show") Show();
        else Console.WriteLine("unknown command: " + line + " (step N, tap NAME, hold, release, swipe left|right, show)");
    }

    /// <summary>A finger that went down is held still after the step in which it began.</summary>
    static void Steps(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
            Input.touches = Input.touches.Select(t => t.phase == TouchPhase.Began ? new Touch { phase = TouchPhase.Stationary, position = t.position } : t).ToArray();
        }
    }

    static void Tap(string name)
    {
        var target = GameObject.Find(name);
        var collider = target == null ? null : target.GetComponent<Collider>();
        if (collider == null || !collider.enabled)
        {
            Console.WriteLine("nothing to tap: " + name);
            return;
        }
        target.SendMessage("OnMouseDown");
        target.SendMessage("OnMouseUp");
    }

    /// <summary>A finger goes down, moves dx pixels and comes up, a step each.</summary>
    static void Swipe(float dx)
    {
        var start = new Vector2(200, 400);
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = start } };
        Engine.Step();
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(start.x + dx, start.y) } };
        Engine.Step();
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(start.x + dx, start.y) } };
        Engine.Step();
        Input.touches = new Touch[0];
    }

    static void Show()
    {
        Console.WriteLine("screens: " + string.Join(" ", Scene.Screens.Where(s => GameObject.Find(s) != null)));
        foreach (var text in UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != ""))
        {
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text.Replace("\n", " / "));
        }
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
        {
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text.Replace("\n", " / "));
        }
        var sounds = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying)
            .Select(a => a.gameObject.name + ":" + a.sounding.name + "@" + a.volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
        Console.WriteLine("sounds" + (AudioListener.pause ? " (paused): " : ": ") + string.Join(" ", sounds));
    }
}
