/*
 * The start: does the engine's part for the game. It builds the scene (or, with "zysdk", the SDK
 * demo scene), runs the frames, and turns typed commands into taps, drags, keys and native messages:
 *   click PATH | drag FROM TO | key Escape|Space | wait SECONDS | show [PATH] | send OBJECT METHOD [TEXT] | quit
 * PATH is an object's path or its end, e.g. UI_Start/TopButton or NewCards/Card5.
 * Options: --prefs FILE (or GAME_PREFS) names the PlayerPrefs file; --seed N seeds Random.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 0.05f;

    // An input's frame and the next, so that what it opened has started before the next command.
    public const float AfterInput = 2 * FrameTime;

    public static int Main(string[] args)
    {
        string prefs = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "player.prefs";
        bool zysdk = false;
        int? seed = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "zysdk") zysdk = true;
            else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i]);
            else { Console.WriteLine("usage: example [zysdk] [--prefs FILE] [--seed N]"); return 2; }
        }
        PlayerPrefs.FilePath = Path.GetFullPath(prefs);
        Start(zysdk, seed);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Execute(line, Console.Out)) return 0;
        }
        Host.Quit();
        return 0;
    }

    /// <summary>
    /// Builds the scene, seeds Random when asked, and runs the first second of frames.
    /// </summary>
    public static void Start(bool zysdk, int? seed)
    {
        if (zysdk) SdkScene.Build(); else GameScene.Build();
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        Run(1);
    }

    /// <summary>
    /// Runs frames for the given seconds (at least one frame).
    /// </summary>
    public static void Run(float seconds)
    {
        int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime));
        for (int i = 0; i < frames; i++)
        {
            Host.Frame(FrameTime);
        }
    }

    /// <summary>
    /// One typed command; false after quit.
    /// </summary>
    public static bool Execute(string line, TextWriter output)
    {
        string[] word = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return true;
        GameObject a, b;
        switch (word[0])
        {
            case "click" when word.Length == 2:
                if (Active(word[1], output, out a))
                {
                    Host.Click(a);
                    Run(AfterInput);
                }
                break;
            case "drag" when word.Length == 3:
                if (Active(word[1], output, out a) && Active(word[2], output, out b))
                {
                    Host.Drag(a.transform.position, b.transform.position);
                    Run(AfterInput);
                }
                break;
            case "key" when word.Length == 2 && Enum.TryParse(word[1], out KeyCode key):
                Host.Key(key);
                Run(AfterInput);
                break;
            case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Run(seconds);
                break;
            case "show" when word.Length == 1:
                foreach (GameObject root in Host.Roots) Show(root.transform, 0, output);
                break;
            case "show" when word.Length == 2:
                if (Active(word[1], output, out a)) Show(a.transform, 0, output);
                break;
            case "send" when word.Length >= 3:
                if (Active(word[1], output, out a))
                {
                    if (word.Length == 4) a.SendMessage(word[2], word[3]); else a.SendMessage(word[2]);
                    Run(AfterInput);
                }
                break;
            case "quit":
                Host.Quit();
                return false;
            default:
                output.WriteLine("unknown command: " + line.Trim() + " (click PATH | drag FROM TO | key Escape|Space | wait SECONDS | show [PATH] | send OBJECT METHOD [TEXT] | quit)");
                break;
        }
        return true;
    }

    /// <summary>
    /// The object whose path is PATH or ends with it, active ones first.
    /// </summary>
    public static GameObject Find(string path)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Host.Roots) Collect(root.transform, path, found);
        return found.FirstOrDefault(go => go.activeInHierarchy) ?? found.FirstOrDefault();
    }

    static bool Active(string path, TextWriter output, out GameObject go)
    {
        go = Find(path);
        if (go == null) output.WriteLine("no object: " + path);
        else if (!go.activeInHierarchy) output.WriteLine("not active: " + path);
        else return true;
        go = null;
        return false;
    }

    static void Collect(Transform t, string path, List<GameObject> found)
    {
        string full = PathOf(t);
        if (full == path || full.EndsWith("/" + path)) found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), path, found);
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// The active objects under t, one a line, with their texts: what the screen shows.
    /// </summary>
    static void Show(Transform t, int depth, TextWriter output)
    {
        if (!t.gameObject.activeInHierarchy) return;
        string text = "";
        UnityEngine.UI.Text uiText = t.GetComponent<UnityEngine.UI.Text>();
        TMPro.TextMeshProUGUI tmp = t.GetComponent<TMPro.TextMeshProUGUI>();
        UnityEngine.UI.Image image = t.GetComponent<UnityEngine.UI.Image>();
        if (uiText != null && uiText.enabled) text = " \"" + uiText.text + "\"";
        if (tmp != null && tmp.enabled) text = " \"" + tmp.text + "\"";
        if (image != null && image.sprite != null) text += " [" + image.sprite.name + "]";
        if (image != null && image.fillAmount < 1) text += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        output.WriteLine(new string(' ', depth * 2) + t.name + text);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, output);
    }
}
