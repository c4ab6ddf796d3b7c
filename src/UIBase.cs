/*
 * Base for panels. CloseUI runs onGoBack and hides the panel; OpenUI runs onGoNext. Each callback
 * is cleared after running, so it fires once.
 */
using UnityEngine;

public delegate void GameEvent();
public class UIBase : MonoBehaviour
{
    public GameEvent onGoNext;

    public GameEvent onGoBack;

    public void CloseUI()
    {
        if (onGoBack != null)
        {
            onGoBack();
            onGoBack = null;
        }
        this.gameObject.SetActive(false);
    }
    public void OpenUI()
    {
        if (onGoNext != null)
        {
            onGoNext();
            onGoNext = null;
        }
    }
}

public enum MsgBox
{
    OK,
    NO,
}
