/*
 * Hooks the close button so that it hides UI_Help through UIMgr.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Help : UIBase
{
    public Button Close;

    private void Awake()
    {
        Close.onClick.AddListener(CloseClick);
    }

    public void CloseClick()
    {
        UIMgr.Instance().CloseUI("UI_Help");
    }
}
