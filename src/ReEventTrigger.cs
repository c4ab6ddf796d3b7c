/*
 * Drags a movable pool card with the pointer and, on release, drops it onto a row, into the trash,
 * or back where it started. While dragging, it tracks the row under the pointer and that row's
 * last card, lighting the new row's frame and unlighting the old one whenever that pair changes. A
 * drop on a row records undo data in PokesTool, prepares the merge, reparents the card and asks
 * the row to merge. A drop in the trash spends one of UI_Game's remaining discards.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 牌池里可移动卡牌的拖动: 放到行上、丢进垃圾桶或回到牌池
/// </summary>
public class ReEventTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private bool is_drag;
    private Vector3 startPos;

    //当前点亮牌框的行和它的最后一张卡牌(或BG)
    private LineManager kuangLine;
    private Transform kuangCard;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (GetComponent<CardUI>().MState != CardState.MoveAble)
        {
            return;
        }
        is_drag = true;
        startPos = transform.position;
        // The card stops taking rays so that the pointer's raycast hits what lies beneath it,
        // which GetLine relies on.
        GetComponent<Graphic>().raycastTarget = false;
        PokesTool.MoveCard = transform;
        PokesTool.is_move = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!is_drag)
        {
            return;
        }
        transform.position = eventData.position;
        LineManager line = GetLine(eventData);
        Transform last = line == null ? null : LastCard(line);
        // Comparing only the last card is enough because each row's last child is a distinct
        // transform; moving off every row gives null and only unlights the frame.
        if (last != kuangCard)
        {
            ExitKuang();
            kuangLine = line;
            kuangCard = last;
            if (line != null)
            {
                line.ChangePaiKuang_Enter(last);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!is_drag)
        {
            return;
        }
        is_drag = false;
        ExitKuang();
        CardUI cardUI = GetComponent<CardUI>();
        if (cardUI.MState != CardState.MoveAble)
        {
            //同一张卡牌上的另一个ReEventTrigger已经处理了
            return;
        }
        UI_Game ui = GetComponentInParent<UI_Game>();
        LineManager line = GetLine(eventData);
        GameObject target = eventData.pointerCurrentRaycast.gameObject;
        PokesTool.MoveCard = null;
        PokesTool.is_move = false;
        if (line != null && CanPut(line, cardUI))
        {
            //放到行上
            Transform last = LastCard(line);
            // Undo data is replaced rather than appended, so only the latest drop can be undone.
            PokesTool.CheXiaoUse.Clear();
            PokesTool.CheXiaoUse.Add(line.name);
            PokesTool.chexiaoyongNewCards.Clear();
            PokesTool.chexiaoyongNewCards.Add(transform);
            // This runs before SetParent, so the merge preparation sees the row's last card as it
            // was before this card joined.
            cardUI.HeBinCard_ReadyEvent(transform, last);
            transform.SetParent(line.transform);
            cardUI.ChangeFatherTran(line.transform.Find("Cards"));
            line.Begin_Hepai();
        }
        else if (target != null && target.transform.IsChildOf(ui.TranshCan.transform) && ui.HowMangDropLefte > 0)
        {
            //丢进垃圾桶,牌池自己补牌
            cardUI.MState = CardState.Delete;
            ui.HowMangDropLefte -= 1;
        }
        else
        {
            //回到牌池
            transform.position = startPos;
            // Rays are restored only here; after a row drop or a trash drop the card keeps
            // ignoring the pointer.
            GetComponent<Graphic>().raycastTarget = true;
        }
    }

    private void ExitKuang()
    {
        if (kuangLine != null)
        {
            kuangLine.ChangePaiKuang_Exit(kuangCard);
        }
        kuangLine = null;
        kuangCard = null;
    }

    private LineManager GetLine(PointerEventData eventData)
    {
        GameObject target = eventData.pointerCurrentRaycast.gameObject;
        return target == null ? null : target.GetComponentInParent<LineManager>();
    }

    private Transform LastCard(LineManager line)
    {
        Transform cards = line.transform.Find("Cards");
        return cards.GetChild(cards.childCount - 1);
    }

    /// <summary>
    /// 不在合牌中,且没有满或者能和最后一张合并
    /// </summary>
    private bool CanPut(LineManager line, CardUI cardUI)
    {
        if (line.is_hepaiing)
        {
            return false;
        }
        Transform last = LastCard(line);
        // A row holding fewer cards than MAXCardInLine, not counting the BG, always accepts; a
        // full row accepts only a card that can merge with its last one.
        if (line.transform.Find("Cards").childCount - 1 < GameInf.MAXCardInLine)
        {
            return true;
        }
        return last.name != "BG" && cardUI.Can_HePai(last);
    }
}
