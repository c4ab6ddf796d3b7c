/*
 * Holds static state that the card game shares, such as the dragged card, the undo records and the
 * combo count, along with helpers for score text, level-up cost, whether an item card may appear,
 * and clearing a mode's save. The drag code sets MoveCard and is_move together, and it refills
 * both undo lists whenever a card lands on a row.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 卡牌的公共状态和工具方法
/// </summary>
public static class PokesTool
{
    //正在拖动的卡牌,没有时为空
    public static Transform MoveCard;
    public static bool is_move;

    //场上是否已经有道具卡
    public static bool is_haveProCard;

    //合成2048的那一行
    public static Transform Maxnumparent;

    //连续消除的次数
    public static int ContineDestory;

    public static bool Is_FirstRunApp;

    //撤销用: [0]是最后放牌的行名,后面是放下的卡牌名
    public static List<string> CheXiaoUse = new List<string>();

    //撤销用: 最后放下的卡牌,可以撤销时不为空
    public static List<Transform> chexiaoyongNewCards = new List<Transform>();

    /// <summary>
    /// 分数显示: 小于1000直接显示,否则以K为单位保留一位小数,如12345显示12.3K
    /// </summary>
    public static string HuanSuan(int num)
    {
        if (num < 1000)
        {
            return num.ToString();
        }
        // Integer division drops the remainder first: 12345/100 is 123, and dividing by 10f gives
        // 12.3, printed with a dot in any culture, so 999 stays "999" and 1000 gives "1.0K".
        return (num / 100 / 10f).ToString("0.0", CultureInfo.InvariantCulture) + "K";
    }

    /// <summary>
    /// 当前等级升级需要的经验: 等级乘100
    /// </summary>
    public static int Get_LeveUpNeedExperience()
    {
        return GameSave.Instance().GetLevel * 100;
    }

    /// <summary>
    /// 是否可以出现道具卡: 场上的卡牌数不少于行数时才出现
    /// </summary>
    public static bool Is_CreateProCard(Transform setCards)
    {
        int count = 0;
        for (int i = 0; i < setCards.childCount; i++)
        {
            Transform line = setCards.GetChild(i);
            if (line.gameObject.activeSelf && line.GetComponent<LineManager>() != null)
            {
                // Each row's Cards holder keeps its BG as the first child, hence the minus one;
                // inactive rows and children without a LineManager are skipped.
                count += line.Find("Cards").childCount - 1;
            }
        }
        return count >= GameInf.MAXLine;
    }

    /// <summary>
    /// 清除当前模式保存的行;重新开始时(Is_FirstRunApp)同时清零当前分数
    /// </summary>
    public static void CleanLocaSave()
    {
        GameSave.Instance().SetSave(new List<List<int>>(), Table.Instance().NowGameMode);
        // Saved rows are wiped in every case, but only the five- and four-line modes have their
        // current score reset; any other mode keeps its score.
        if (Is_FirstRunApp)
        {
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    GameSave.Instance().GetNowSorce_five = 0;
                    break;
                case GameMode.FourLine:
                    GameSave.Instance().GetNowSorce_four = 0;
                    break;
            }
        }
    }
}
