// The example's engine loop: runs frames at a fixed step and turns typed commands into touches,
// GUI clicks and waits; `show` prints what the camera sees.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Session
{
    public const float FrameTime = 0.02f;
    const string Commands = "commands: tap NAME, press NAME, move X Y, release, click TEXT, wait SECONDS, show, quit";
    static Vector2 held;

    /// <summary>Registers the scenes, loads MainMenu and runs it until its scripts have started.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Frames(2);
    }

    /// <summary>Runs one command; false after quit.</summary>
    public static bool Do(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "tap": if (Press(rest)) Touch(held, TouchPhase.Ended); break;
                case "press": Press(rest); break;
                case "move":
                    var xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Touch(new Vector2(Number(xy[0]), Number(xy[1])), TouchPhase.Moved);
                    break;
                case "release": Touch(held, TouchPhase.Ended); break;
                case "click": Engine.Click(rest); Frames(1); break;
                case "wait": Frames((int)Math.Round(Number(rest) / FrameTime)); break;
                case "show": Show(); break;
                case "quit": return false;
                case "": break;
                default: Console.WriteLine(Commands); break;
            }
        }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException) { Console.WriteLine(Commands); }
        return true;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>A touch begins on the named object, at the middle of its box when it has one.</summary>
    static bool Press(string name)
    {
        var target = GameObject.Find(name);
        var box = target ? target.GetComponent<BoxCollider2D>() : null;
        Vector2 at = target ? target.transform.position + (box ? (Vector3)box.offset : new Vector3()) : new Vector3();
        if (!target || !InView(at))
        {
            Console.WriteLine($"no {name} on screen");
            return false;
        }
        Touch(at, TouchPhase.Began);
        return true;
    }

    static void Touch(Vector2 world, TouchPhase phase)
    {
        held = world;
        Input.SetTouch(Camera.main.WorldToScreenPoint(world), phase);
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step(FrameTime);
    }

    static bool InView(Vector2 world)
    {
        var p = Camera.main.WorldToScreenPoint(world);
        return p.x >= 0 && p.x <= Camera.pixelWidth && p.y >= 0 && p.y <= Camera.pixelHeight;
    }

    /// <summary>The camera's x, each active object in its view with its text or sprite, the OnGUI labels
    /// and the saved coin total.</summary>
    static void Show()
    {
        Console.WriteLine($"camera x {Camera.main.transform.position.x:0.##}");
        foreach (var g in Engine.Objects())
        {
            var text = g.GetComponent<Text>();
            var sprite = g.GetComponent<SpriteRenderer>();
            string what = text && text.enabled ? $"\"{text.text}\"" : sprite && sprite.enabled && sprite.sprite ? "sprite " + sprite.sprite.name : null;
            Vector3 p = g.transform.position, a = g.transform.eulerAngles;
            if (what == null || !g.activeInHierarchy || !InView(p)) continue;
            string turned = a.x != 0 || a.y != 0 || a.z != 0 ? $", turned {a.x:0.#} {a.y:0.#} {a.z:0.#}" : "";
            Console.WriteLine($"  {g.name} at {p.x:0.##} {p.y:0.##}: {what}{turned}");
        }
        foreach (var label in Engine.Labels) Console.WriteLine($"  label: {label}");
        Console.WriteLine($"coins saved: {PlayerPrefs.GetInt("TotalCoins")}");
    }
}
