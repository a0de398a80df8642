// The host's part for the game's scripts: builds the scenes, loads "Title", plays frames from the
// commands on standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// How many numbers each command takes; a line with any other count, or a first word not in
    /// this table, is refused with a message and runs no frame.
    /// </summary>
    static readonly Dictionary<string, int> arity = new Dictionary<string, int>
    {
        ["mouse"] = 2, ["down"] = 1, ["up"] = 1, ["wheel"] = 1, ["click"] = 2, ["wait"] = 1, ["show"] = 0,
    };
    /// <summary>
    /// Pointer position in screen pixels, kept between commands and handed to every frame, so
    /// "down" and "up" act where the last "mouse" or "click" left it.
    /// </summary>
    static Vector3 mouse;
    /// <summary>
    /// Left (0) and right (1) buttons; Input compares each frame's copy with the one before to find
    /// presses and releases.
    /// </summary>
    static readonly bool[] held = new bool[2];

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    public static void Start()
    {
        Scenes.Add();
        Engine.LoadLevel("Title");
        // One frame right after loading, so the title's behaviours get Start before any command
        // runs.
        Frame(0);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (!arity.TryGetValue(words[0], out int count))
        {
            Console.WriteLine("unknown command: " + words[0]);
            return;
        }
        // A word that is not a number becomes NaN, which the finiteness check below refuses, so
        // "wait x" prints "bad number" instead of throwing.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
        // Only exactly 0 or 1 may name a button, which keeps the index into held in range: "down
        // 2" is refused.
        bool button = n.Length == 1 && (n[0] == 0 || n[0] == 1);
        if (n.Length != count || n.Any(v => !float.IsFinite(v)) || (words[0] == "down" || words[0] == "up") && !button)
        {
            Console.WriteLine("bad number: " + line);
            return;
        }
        switch (words[0])
        {
            case "mouse": mouse = new Vector3(n[0], n[1], 0); Frame(0); break;
            case "down": held[(int)n[0]] = true; Frame(0); break;
            case "up": held[(int)n[0]] = false; Frame(0); break;
            // The scroll value lasts one frame; every other command passes 0.
            case "wheel": Frame(n[0]); break;
            // Three frames: move, press, release. The press frame raycasts for OnMouseDown and the
            // release frame sends OnMouseUp; the nested "mouse" command parses words[1] and
            // words[2] again.
            case "click": Command("mouse " + words[1] + " " + words[2]); Command("down 0"); Command("up 0"); break;
            // Seconds at 60 frames each: "wait 0.5" runs Math.Round(30) = 30 frames, and zero or a
            // negative number runs none.
            case "wait": for (int i = 0; i < Math.Round(n[0] * 60); i++) Frame(0); break;
            case "show": Show(); break;
        }
    }

    static void Frame(float wheel) => Engine.Frame(mouse, held, wheel);

    // Every active object: its world place, what it shows and what it drew this frame.
    static void Show()
    {
        Camera main = Camera.main;
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
        {
            Transform t = g.transform;
            string s = g.name + " pos " + t.position + " rot " + t.rotation.eulerAngles + " scale " + t.localScale;
            // A z above zero means in front of the camera; GUITexture objects skip this because
            // their position is in viewport units, not world units.
            Vector3 screen = main != null ? main.WorldToScreenPoint(t.position) : Vector3.zero;
            if (g.GetComponent<GUITexture>() == null && screen.z > 0) s += " screen " + screen;
            foreach (Component c in g.GetComponents<Component>())
                s += c switch
                {
                    GUITexture gui => " rect " + gui.GetScreenRect() + (gui.enabled ? " on" : " off"),
                    SpriteRenderer r => " sprite " + r.sprite?.name,
                    Renderer r => " texture " + r.material.mainTexture?.name,
                    AudioSource a when a.isPlaying => " playing " + a.clip.name,
                    Animation a when a.isPlaying => " playing " + a.clip.name,
                    Camera cam => cam == main ? " camera (main)" : " camera",
                    ParticleSystem => " particles",
                    _ => "",
                };
            // The draws OnGUI recorded during the most recent frame.
            foreach (var d in Engine.draws.Where(d => d.owner == g))
                s += " draws " + d.position + " alpha " + Mathf.Clamp01(d.color.a).ToString("F2", CultureInfo.InvariantCulture);
            Console.WriteLine(s);
        }
    }
}
