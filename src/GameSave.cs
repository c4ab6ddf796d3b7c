/*
 * Keeps player progress in PlayerPrefs through one lazily created instance. Each property reads
 * its key on every get, falling back to a default when the key is absent, and writes straight back
 * on set, so nothing is cached. Most values are ints; the mode is stored as its enum number, and
 * the last login as DateTime ticks in a string. Each mode's lines share one string key, encoded by
 * SetSave and decoded by GetSave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地存档,所有数据都保存在PlayerPrefs里
/// </summary>
public class GameSave
{
    private static GameSave _instance;

    /// <summary>
    /// Created on the first call; every later call returns that same object.
    /// </summary>
    public static GameSave Instance()
    {
        if (_instance == null)
        {
            _instance = new GameSave();
        }
        return _instance;
    }

    #region 等级和经验
    public int GetLevel
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int GetExperience
    {
        get { return PlayerPrefs.GetInt("Experience", 0); }
        set { PlayerPrefs.SetInt("Experience", value); }
    }

    public int GetThisLeveMaxExperience
    {
        // While the key is absent, the default is recomputed by PokesTool on each read.
        get { return PlayerPrefs.GetInt("ThisLeveMaxExperience", PokesTool.Get_LeveUpNeedExperience()); }
        set { PlayerPrefs.SetInt("ThisLeveMaxExperience", value); }
    }

    public int GetMuilple
    {
        get { return PlayerPrefs.GetInt("Muilple", 1); }
        set { PlayerPrefs.SetInt("Muilple", value); }
    }
    #endregion

    #region 分数
    public int GetNowSorce_five
    {
        get { return PlayerPrefs.GetInt("NowSorce_five", 0); }
        set { PlayerPrefs.SetInt("NowSorce_five", value); }
    }

    public int GetNowSorce_four
    {
        get { return PlayerPrefs.GetInt("NowSorce_four", 0); }
        set { PlayerPrefs.SetInt("NowSorce_four", value); }
    }

    public int GetHighestSorce_five
    {
        get { return PlayerPrefs.GetInt("HighestSorce_five", 0); }
        set { PlayerPrefs.SetInt("HighestSorce_five", value); }
    }

    public int GetHighestSorce_four
    {
        get { return PlayerPrefs.GetInt("HighestSorce_four", 0); }
        set { PlayerPrefs.SetInt("HighestSorce_four", value); }
    }
    #endregion

    #region 丢弃和撤销次数
    public int GetHowMangDropCount_5
    {
        get { return PlayerPrefs.GetInt("HowMangDropCount_5", GameDefind.FiveLineCanDropCards); }
        set { PlayerPrefs.SetInt("HowMangDropCount_5", value); }
    }

    public int GetHowMangDropCount_4
    {
        get { return PlayerPrefs.GetInt("HowMangDropCount_4", GameDefind.FourLineCanDropCards); }
        set { PlayerPrefs.SetInt("HowMangDropCount_4", value); }
    }

    public int GetCXnum_5
    {
        get { return PlayerPrefs.GetInt("CXnum_5", 1); }
        set { PlayerPrefs.SetInt("CXnum_5", value); }
    }

    public int GetCXnum_4
    {
        get { return PlayerPrefs.GetInt("CXnum_4", 1); }
        set { PlayerPrefs.SetInt("CXnum_4", value); }
    }
    #endregion

    #region 道具提示是否显示过(0 没有显示过)
    public int GetIs_FirstWNP
    {
        get { return PlayerPrefs.GetInt("Is_FirstWNP", 0); }
        set { PlayerPrefs.SetInt("Is_FirstWNP", value); }
    }

    public int GetIs_FirstZD
    {
        get { return PlayerPrefs.GetInt("Is_FirstZD", 0); }
        set { PlayerPrefs.SetInt("Is_FirstZD", value); }
    }

    public int GetIs_FirstCX
    {
        get { return PlayerPrefs.GetInt("Is_FirstCX", 0); }
        set { PlayerPrefs.SetInt("Is_FirstCX", value); }
    }
    #endregion

    public GameMode GetGameMode
    {
        // The enum is stored as its number: FiveLine is 0 and FourLine is 1, by declaration order.
        get { return (GameMode)PlayerPrefs.GetInt("GameMode", (int)GameMode.FiveLine); }
        set { PlayerPrefs.SetInt("GameMode", (int)value); }
    }

    public DateTime LastLoginGameTime
    {
        get
        {
            long ticks;
            // A missing or unparsable entry reads as DateTime.MinValue; a parsed value comes back
            // with an unspecified Kind.
            return long.TryParse(PlayerPrefs.GetString("LastLoginGameTime", string.Empty), out ticks) ? new DateTime(ticks) : DateTime.MinValue;
        }
        set { PlayerPrefs.SetString("LastLoginGameTime", value.Ticks.ToString()); }
    }

    #region 每行卡牌的存储
    /// <summary>
    /// 每行卡牌的数字,一行一个列表;行之间用|分开,数字之间用,分开
    /// </summary>
    public List<List<int>> GetSave(GameMode mode)
    {
        List<List<int>> lines = new List<List<int>>();
        // The key takes the enum's name, giving "Lines_FiveLine" or "Lines_FourLine".
        string save = PlayerPrefs.GetString("Lines_" + mode, string.Empty);
        if (save == string.Empty)
        {
            return lines;
        }
        // Example: "2,4|8||16" reads as [[2,4],[8],[],[16]]; an empty segment becomes an empty
        // line, but an entry holding only one empty line is the empty string and reads back as no
        // lines.
        foreach (string line in save.Split('|'))
        {
            List<int> cards = new List<int>();
            if (line != string.Empty)
            {
                foreach (string num in line.Split(','))
                {
                    // A piece that is not an integer makes int.Parse throw a FormatException.
                    cards.Add(int.Parse(num));
                }
            }
            lines.Add(cards);
        }
        return lines;
    }

    public void SetSave(List<List<int>> lines, GameMode mode)
    {
        List<string> save = new List<string>();
        foreach (List<int> line in lines)
        {
            // An empty line joins to an empty string, which keeps its place between the
            // separators.
            save.Add(string.Join(",", line));
        }
        // Replaces the mode's whole entry; the other mode's key is left untouched.
        PlayerPrefs.SetString("Lines_" + mode, string.Join("|", save));
    }
    #endregion
}
