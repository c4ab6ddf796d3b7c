/*
 * After a merge, calls DestoryLine on the nearest LineManager on the card or above it.
 */
using UnityEngine;

/// <summary>
/// 炸弹: 合牌之后清除这一行
/// </summary>
public class Card_ZD : IInterfaceCard
{
    public void HePaiZhiQian(Transform zuihoucard, Transform daoshudierCard)
    {
    }

    public void HePaiOver(Transform card)
    {
        card.GetComponentInParent<LineManager>().DestoryLine();
    }
}
