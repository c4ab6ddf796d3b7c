/*
 * Does nothing before or after a merge: both methods are empty.
 */
using UnityEngine;

/// <summary>
/// 万能牌: 能和任意卡牌合并(见CardUI.Can_HePai)
/// </summary>
public class Card_WNP : IInterfaceCard
{
    public void HePaiZhiQian(Transform zuihoucard, Transform daoshudierCard)
    {
    }

    public void HePaiOver(Transform card)
    {
    }
}
