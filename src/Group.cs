/*
 * Places a card on a row: the row's last child is taken, which is the BG while the row holds
 * nothing else, and the card goes onto it or one spacing lower.
 */
using UnityEngine;

/// <summary>
/// 一行的卡片组,第一个孩子是BG
/// </summary>
public class Group : MonoBehaviour
{
    //叠放卡片之间的间距
    public float space;

    /// <summary>
    /// 把卡片放到最后一张下面一个间距的位置,没有卡片时放在BG上
    /// </summary>
    public void Add(Transform card)
    {
        Transform last = transform.GetChild(transform.childCount - 1);
        if (transform.childCount == 1)
        {
            card.position = last.position;
        }
        else
        {
            // For example, with space 30 the card lands 30 units below the last card's y.
            card.position = last.position - new Vector3(0, space, 0);
        }
    }
}
