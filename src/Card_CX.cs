/*
 * After a merge, adds one undo to the UI_Game above the card, then calls CheXiaoImageDeal with 1
 * if PokesTool.CheXiaoUse is empty and 2 otherwise.
 */
using UnityEngine;

/// <summary>
/// 撤销卡: 合牌之后奖励一次撤销
/// </summary>
public class Card_CX : IInterfaceCard
{
    public void HePaiZhiQian(Transform zuihoucard, Transform daoshudierCard)
    {
    }

    public void HePaiOver(Transform card)
    {
        UI_Game ui = card.GetComponentInParent<UI_Game>();
        ui.GetCheXiaoNum += 1;
        ui.CheXiaoImageDeal(PokesTool.CheXiaoUse.Count == 0 ? 1 : 2);
    }
}
