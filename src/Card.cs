/*
 * Holds a card's number and kind, and calls CardChangCalback after every assignment to Num, even
 * when the value is the same.
 */
using System;

/// <summary>
/// 卡牌数据
/// </summary>
public class Card
{
    private int num;

    //-1 普通卡牌, 0 万能牌, 1 炸弹, 2 撤销卡
    public int GetPropNum = -1;

    //数字改变时调用
    public Action CardChangCalback;

    public int Num
    {
        get
        {
            return num;
        }
        set
        {
            num = value;
            if (CardChangCalback != null)
            {
                CardChangCalback();
            }
        }
    }
}
