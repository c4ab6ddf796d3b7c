/*
 * End-of-game panel driven by StateEnd. StateInit stores the continue callback and fills the
 * current and best scores for the active GameMode, and GoToStart stores the home callback. Buttons
 * toggle a settings group, switch sound for this panel's ancestor and every card, open UI_Help or
 * a rating prompt, and either restart or go home. Restarting resets the mode's drop count, saves a
 * new best score and calls UI_Game.ReGame before invoking the continue callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_End : UIBase
{
    private bool is_voiceOpen;
    private bool is_zhendongOpen;

    public Button GoBack;
    public Button PlayAgain;
    public Button Voice;
    public Sprite[] voice;
    public Button Help;
    public Button ZhenDong;
    public Sprite[] zhendong;
    public Button JiangBei;
    public Button Setting;

    public Text HistorySorce;
    public Text NowSorce;

    private GameEvent GoBackToHome;
    public Button GoBackHome;

    /// <summary>
    /// True while Help, JiangBei and Voice are shown; each SettingClick flips it.
    /// </summary>
    private bool is_firstclick;
    // Use this for initialization
    void Start()
    {
        is_firstclick = false;
        is_voiceOpen = true;
        is_zhendongOpen = true;
        // GoBack and PlayAgain both restart through ReBegin.
        GoBack.onClick.AddListener(ReBegin);
        Setting.onClick.AddListener(SettingClick);
        Help.onClick.AddListener(HelpClick);
        Voice.onClick.AddListener(VoiceClick);
        PlayAgain.onClick.AddListener(ReBegin);
        JiangBei.onClick.AddListener(PaiHangBang);        
        GoBackHome.onClick.AddListener(GoBackOnClick);
    }

    public void GoBackOnClick()
    {
        GoStart();
    }

    public void UpDateSorce()
    {
        // HuanSuan formats the saved scores. A mode other than FiveLine or FourLine leaves both
        // texts unchanged.
        if (Table.Instance().NowGameMode == GameMode.FiveLine)
        {
            HistorySorce.text = PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_five);
        }
        else if (Table.Instance().NowGameMode == GameMode.FourLine)
        {
            HistorySorce.text = PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_four);
        }
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
                NowSorce.text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_five);
                break;
            case GameMode.FourLine:
                NowSorce.text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_four);
                break;
        }

    }



    // Update is called once per frame
    void Update()
    {

    }
    #region 按钮方法
    public void Awake()
    {
    }

    public void SettingClick()
    {
        if (!is_firstclick)
        {
            Help.gameObject.SetActive(true);
            JiangBei.gameObject.SetActive(true);
            Voice.gameObject.SetActive(true);
            is_firstclick = true;
        }
        else
        {
            Help.gameObject.SetActive(false);
            JiangBei.gameObject.SetActive(false);
            Voice.gameObject.SetActive(false);
            is_firstclick = false;
        }

    }

    public void HelpClick()
    {
        UIMgr.Instance().GetUI("UI_Help");

    }

    public void VoiceClick()
    {
        //改变音频状态方法
        if (is_voiceOpen)
        {
            Voice.GetComponent<Image>().sprite = voice[1];
            // Sound off disables the nearest ancestor AudioSource and both AudioSources of every
            // CardUI under this panel's parent, inactive ones included. CardUI plays index 0 when
            // a card settles and index 1 on a merge, so each card needs at least two.
            GetComponentInParent<AudioSource>().enabled = false;

            Transform CardParent = transform.parent;
            foreach (CardUI card in CardParent.GetComponentsInChildren<CardUI>(true))
            {
                card.GetComponents<AudioSource>()[0].enabled = false;
                card.GetComponents<AudioSource>()[1].enabled = false;
            }
            is_voiceOpen = false;
        }
        else
        {
            GetComponentInParent<AudioSource>().enabled = true;
            Voice.GetComponent<Image>().sprite = voice[0];
            Transform CardParent = transform.parent;
            foreach (CardUI card in CardParent.GetComponentsInChildren<CardUI>(true))
            {
                card.GetComponents<AudioSource>()[0].enabled = true;
                card.GetComponents<AudioSource>()[1].enabled = true;
            }
            is_voiceOpen = true;
        }





    }

    public void ZhenDongClick()
    {
        //改变震动状态

        if (is_zhendongOpen)
        {
            ZhenDong.GetComponent<Image>().sprite = zhendong[1];
            is_zhendongOpen = false;
        }
        else
        {
            ZhenDong.GetComponent<Image>().sprite = zhendong[0];
            is_zhendongOpen = true;
        }

    }

    public void PaiHangBang()
    {
        AndroidSDK.Instance.Rate(null, true);
    }




    public void ReBegin()
    {
        if (Table.Instance().NowGameMode == GameMode.FiveLine)
        {
            // Restores the mode's drop count to its starting value before the new round.
            GameSave.Instance().GetHowMangDropCount_5 = GameDefind.FiveLineCanDropCards;
        }
        else
        {
            GameSave.Instance().GetHowMangDropCount_4 = GameDefind.FourLineCanDropCards;
        }
        PokesTool.Is_FirstRunApp = true;
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
                // The best score is replaced only when strictly beaten, e.g. a current 1200 over a
                // best of 900.
                if (GameSave.Instance().GetNowSorce_five > GameSave.Instance().GetHighestSorce_five)
                {
                    Debug.Log(GameSave.Instance().GetHighestSorce_five);
                    GameSave.Instance().GetHighestSorce_five = GameSave.Instance().GetNowSorce_five;
                }
                break;
            case GameMode.FourLine:
                if (GameSave.Instance().GetNowSorce_four > GameSave.Instance().GetHighestSorce_four)
                {
                    Debug.Log(GameSave.Instance().GetHighestSorce_four);
                    GameSave.Instance().GetHighestSorce_four = GameSave.Instance().GetNowSorce_four;
                }
                break;
        }
        UI_Game ui_game = UIMgr.Instance().GetUI("UI_Game").GetComponent<UI_Game>();

        // ReGame runs before onGoNext, so UI_Game is reset before StateEnd switches to
        // StateGaming.
        ui_game.ReGame();

        GoNext();
    }
    #endregion
    public void StateInit(GameEvent gonext)
    {
        onGoNext = gonext;
        // Scores are refreshed on each init, so the panel shows the latest saved values.
        UpDateSorce();
    }
    public void GoToStart(GameEvent gotostart)
    {
        GoBackToHome = gotostart;
    }
    public void GoStart()
    {
        // Does nothing until GoToStart has supplied a callback.
        if (GoBackToHome != null)
            GoBackToHome.Invoke();
    }
    public void GoNext()
    {
        Debug.Log(onGoNext);
        if (onGoNext != null)
        {
            Debug.Log("--------------------------------------");
            onGoNext.Invoke();
        }

    }
}
