/*
 * Records the chosen row mode in Table and GameInf.MAXLine, then hands control to the callback
 * given to StateInit. StateInit must run before a mode button is clicked, because GoNext does
 * nothing while onGoNext is null. The top button picks four rows only when the GameSave level is 5
 * or more, and five rows otherwise. The down button always picks five rows, and ButtonDeal turns
 * it on only from that same level.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Start : UIBase
{

    public Button TopButton;

    public Button DownButton;

    public Sprite FourGame;

    public Button beginGame;

    public Transform Mode;
    void Start()
    {
        TopButton.onClick.AddListener(TopButtonOnClick);
        DownButton.onClick.AddListener(DownButtonOnClick);
        // Five rows stays the mode until a button is clicked.
        Table.Instance().NowGameMode = GameMode.FiveLine;
    }
    void Update()
    {
        if (AndroidSDK.Instance.ClickBack())
        {
            AndroidSDK.Instance.CAll_AppQuit();
        }

        if (Application.isEditor && Input.GetKeyDown(KeyCode.Space))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    public void StateInit(GameEvent btnCall)
    {
        this.GetComponentInParent<AudioSource>().Play();
        onGoNext = btnCall;
        ButtonDeal();
    }


    private void GoNext()
    {
        if (onGoNext != null)
        {
            onGoNext();
        }
    }

    public void TopButtonOnClick()
    {
        GameCenterManager.Instance.SetGameCenterInitCallBack(Intisze);
        if (GameSave.Instance().GetLevel >=5)
        {
            Table.Instance().NowGameMode = GameMode.FourLine;
            GameInf.MAXLine = 4;
            GoNext();
        }
        else
        {
            Table.Instance().NowGameMode = GameMode.FiveLine;
            GameInf.MAXLine = 5;
            GoNext();
        }
    }

    public void DownButtonOnClick()
    {
        GameCenterManager.Instance.SetGameCenterInitCallBack(Intisze);
        Table.Instance().NowGameMode = GameMode.FiveLine;
        GameInf.MAXLine = 5;
        GoNext();

    }
    
    /// <summary>
    /// From level 5, shows the down button and swaps the top button's sprite to FourGame. Below
    /// level 5 it changes nothing.
    /// </summary>
    public void ButtonDeal()
    {
        if (GameSave.Instance().GetLevel >= 5)
        {
            DownButton.gameObject.SetActive(true);
            TopButton.GetComponent<Image>().sprite = FourGame;
        }
    }

    public void Intisze(bool is_)
    {
        if (is_)
        {
            
        }
    }
}
