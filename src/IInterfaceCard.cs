using UnityEngine;

/// <summary>
/// 道具卡
/// </summary>
public interface IInterfaceCard
{
    //合牌之前: 拖动的卡牌和这一行的最后一张
    void HePaiZhiQian(Transform zuihoucard, Transform daoshudierCard);

    //合牌之后: 合牌的道具卡
    void HePaiOver(Transform card);
}
