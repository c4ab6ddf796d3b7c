/*
 * Revive screen: the next button runs a callback set by StateInit, and a successful ShiPin closes
 * this UI and revives through the sibling UI_Game.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FuHuo : UIBase
{
    public Button NextState;
    public Button FuHuButton;

    // Use this for initialization
    void Start()
    {
        NextState.onClick.AddListener(NextStateOnClick);
        FuHuButton.onClick.AddListener(FuHuOnClick);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Call before any click or GoNext; until then the callback is null and they do nothing.
    /// </summary>
    public void StateInit(GameEvent btnCall)
    {
        onGoNext = btnCall;
    }

    public void GoNext()
    {
        if (onGoNext!=null)
        {
            onGoNext();
        }
    }
    public void NextStateOnClick()
    {
        if (onGoNext != null)
        {
            onGoNext();
        }
    }
    public void FuHuOnClick()
    {
    }

    public void ShiPin(bool is_suc)
    {
        if (is_suc == true)
        {
            UIMgr.Instance().CloseUI("UI_FuHuo");
            // UI_Game must sit under this object's parent, or this lookup finds nothing.
            transform.parent.GetComponentInChildren<UI_Game>().FuHuoEvent();
        }
        else
        {

        }
    }

    public void ShiPinStop()
    {

    }
}
