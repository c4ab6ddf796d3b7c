/*
 * Closes itself through UIMgr, using its GameObject name as the key.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Pro : UIBase
{
    public Button Close;
    public void Awake()
    {
        Close.onClick.AddListener(CloseUI_);
    }

    public void CloseUI_()
    {
        UIMgr.Instance().CloseUI(this.transform.name);
    }
}
