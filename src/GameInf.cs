using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏的基本数值
/// </summary>
public static class GameInf
{
    //行数: 五排或四排,在UI_Start里选择
    public static int MAXLine = 5;

    //每行最多的卡牌数
    public static int MAXCardInLine = 8;

    //一行占一列宽度的比例
    public static float Card_Size = 0.9f;

    //合成这个数字的卡牌飞走
    public static int Maxnum = 2048;

    //牌池里的卡牌数
    public static int appearCardnum = 2;

    //每个数字的颜色
    public static Dictionary<int, Color> num_color = new Dictionary<int, Color>()
    {
        { 2, new Color(0.93f, 0.89f, 0.85f) },
        { 4, new Color(0.93f, 0.88f, 0.78f) },
        { 8, new Color(0.95f, 0.69f, 0.47f) },
        { 16, new Color(0.96f, 0.58f, 0.39f) },
        { 32, new Color(0.96f, 0.49f, 0.37f) },
        { 64, new Color(0.96f, 0.37f, 0.23f) },
        { 128, new Color(0.93f, 0.81f, 0.45f) },
        { 256, new Color(0.93f, 0.8f, 0.38f) },
        { 512, new Color(0.93f, 0.78f, 0.31f) },
        { 1024, new Color(0.93f, 0.77f, 0.25f) },
        { 2048, new Color(0.93f, 0.76f, 0.18f) },
    };

    //等级的颜色
    public static Color[] leve = new Color[]
    {
        new Color(0.91f, 0.3f, 0.24f),
        new Color(0.9f, 0.49f, 0.13f),
        new Color(0.95f, 0.77f, 0.06f),
        new Color(0.18f, 0.8f, 0.44f),
        new Color(0.1f, 0.74f, 0.61f),
        new Color(0.2f, 0.6f, 0.86f),
        new Color(0.61f, 0.35f, 0.71f),
    };

    //垃圾桶框的普通颜色
    public static Color TranshCanKuang_Normal = Color.white;
}
