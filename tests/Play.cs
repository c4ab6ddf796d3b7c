using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game played through the start's own scene and typed commands. The shared static state is reset
/// first; what the game writes to the console is kept in Output.
/// </summary>
public sealed class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    public readonly StringWriter Output = new StringWriter();

    /// <summary>
    /// The game at the lobby, for a new player (the level and five-row board as given) or, with
    /// prefs, for the player whose PlayerPrefs that file keeps.
    /// </summary>
    public Play(int seed = 1, int level = 1, string board = null, string prefs = null)
    {
        Console.SetOut(Output);
        PlayerPrefs.FilePath = prefs;
        if (level > 1) PlayerPrefs.SetInt("Level", level);
        if (board != null) PlayerPrefs.SetString("Lines_" + GameMode.FiveLine, board);
        PokesTool.MoveCard = null;
        PokesTool.Maxnumparent = null;
        PokesTool.is_move = PokesTool.is_haveProCard = PokesTool.Is_FirstRunApp = false;
        PokesTool.ContineDestory = 0;
        PokesTool.CheXiaoUse.Clear();
        PokesTool.chexiaoyongNewCards.Clear();
        GameInf.MAXLine = 5;
        GameDefind.DJApperaPro = 0.2f;
        AndroidSDK.INTERSTITIAL = "0";
        Program.Start(false, seed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Typed commands, one a line; returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        StringWriter shown = new StringWriter();
        foreach (string command in commands)
        {
            Program.Execute(command, shown);
        }
        return shown.ToString();
    }

    public GameObject Find(string path)
    {
        return Program.Find(path);
    }

    public bool Active(string path)
    {
        GameObject go = Find(path);
        return go != null && go.activeInHierarchy;
    }

    public string Text(string path)
    {
        GameObject go = Find(path);
        UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
        return text != null ? text.text : go.GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    /// <summary>The lines on the board, left to right.</summary>
    public List<Transform> Lines
    {
        get
        {
            Transform setCards = Find("UI_Game/SetCards").transform;
            return Enumerable.Range(0, setCards.childCount).Select(setCards.GetChild)
                .Where(t => t.gameObject.activeSelf && t.GetComponent<LineManager>() != null).ToList();
        }
    }

    /// <summary>The numbers on line i, top to bottom.</summary>
    public List<int> Line(int i)
    {
        Transform cards = Lines[i].Find("Cards");
        return Enumerable.Range(1, cards.childCount - 1).Select(j => cards.GetChild(j).GetComponent<CardUI>().card.Num).ToList();
    }

    /// <summary>The pool's cards (child 0 of NewCards is its template).</summary>
    public List<CardUI> Pool
    {
        get
        {
            Transform pool = Find("UI_Game/NewCards").transform;
            return Enumerable.Range(1, pool.childCount - 1).Select(i => pool.GetChild(i).GetComponent<CardUI>()).ToList();
        }
    }

    /// <summary>The card the player can drag: the pool's last.</summary>
    public CardUI Movable
    {
        get { return Pool.Last(); }
    }

    /// <summary>Drags the movable card onto line i and lets the merges play out.</summary>
    public void DropOn(int line, float wait = 2)
    {
        Do("drag " + Program.PathOf(Movable.transform) + " " + Program.PathOf(Lines[line]), "wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>Drags the movable card onto the trash can.</summary>
    public void Trash()
    {
        Do("drag " + Program.PathOf(Movable.transform) + " UI_Game/TranshCan");
    }

    /// <summary>Calls a method of the game that the tests cannot name (private or internal); what it throws comes out as is.</summary>
    public static object Call(object target, string method, params object[] args)
    {
        System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        System.Reflection.MethodInfo m = target.GetType().GetMethod(method, any, null, args.Select(a => a.GetType()).ToArray(), null);
        return m.Invoke(target, System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
