/*
 * Pause panel laid over the game screen, which it reaches through its parent transform and UIMgr.
 * It reads the mode from Table to pick which GameSave score pair to show or update. It mutes sound
 * on the parent's AudioSource and on every CardUI under that parent, and it restarts the game
 * screen or leaves it. OnEnable asks AndroidSDK for an interstitial ad each time the panel is
 * shown, because UIMgr hides the panel instead of destroying it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class UI_Stop : UIBase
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
    public Button GoBackHome;

    /// <summary>
    /// True while the Help, JiangBei and Voice buttons are shown; SettingClick flips it.
    /// </summary>
    private bool is_firstclick;
    // Start is called before the first frame update
    void Start()
    {
        is_firstclick = false;
        is_voiceOpen = true;
        is_zhendongOpen = true;
        GoBack.onClick.AddListener(GoBackGame);
        Setting.onClick.AddListener(SettingClick);
        Help.onClick.AddListener(HelpClick);
        PlayAgain.onClick.AddListener(ReBegin);
        Voice.onClick.AddListener(VoiceClick);
        JiangBei.onClick.AddListener(Rate);
        GoBackHome.onClick.AddListener(GoBackHomeOnClick);
    }
    private void OnEnable()
    {
        AndroidSDK.Instance.CAll_ShowInterstitialAd(null);
    }

    void Rate()
    {
        AndroidSDK.Instance.Rate(null, true);
    }

    /// <summary>
    /// Order matters: GetUI also reactivates UI_Game and raises it. An empty list is then saved for
    /// the current mode, each top line is saved, and last UI_Game is closed, which runs its
    /// onGoBack if one is set.
    /// </summary>
    public void GoBackHomeOnClick()
    {
        UIMgr.Instance().GetUI("UI_Game").GetComponent<UI_Game>().GoBackOnClick();
        GameSave.Instance().SetSave(new List<List<int>>(), Table.Instance().NowGameMode);
        UIMgr.Instance().GetUI("UI_Game").GetComponentInChildren<TopLineManager>().SaveEveryLine();
        UIMgr.Instance().CloseUI("UI_Game");
    }


    /// <summary>
    /// Writes the best and current scores of the active mode through PokesTool.HuanSuan. Any other
    /// mode leaves both texts as they are.
    /// </summary>
    public void UpDateSorce()
    {
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
                HistorySorce.text = PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_five);
                NowSorce.text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_five);
                break;
            case GameMode.FourLine:
                HistorySorce.text = PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_four);
                NowSorce.text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_four);
                break;
        }
    }
    /// <summary>
    /// The back key closes the help panel first when it is open, and closes this panel otherwise,
    /// so each press removes one layer.
    /// </summary>
    private void Update()
    {
        if (AndroidSDK.Instance.ClickBack())
        {
            if (UIMgr.Instance().IsOpend("UI_Help"))
            {
                UIMgr.Instance().CloseUI("UI_Help");
            }
            else
            {
                GoBackGame();
            }
        }
    }
    public void GoBackGame()
    {
        UIMgr.Instance().CloseUI("UI_Stop");
    }
    /// <summary>
    /// Each click shows or hides the three option buttons together; the first click shows them.
    /// </summary>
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

    /// <summary>
    /// GetUI loads UI_Help, shows it and moves it last among UIMgr's children so it draws on top;
    /// the return value is not needed.
    /// </summary>
    public void HelpClick()
    {
        UIMgr.Instance().GetUI("UI_Help");
    }

    /// <summary>
    /// Enables or disables the parent's AudioSource and the first two AudioSources on every CardUI
    /// under the same parent, inactive cards included. Each card needs at least two AudioSources or
    /// the index throws. Sprite 1 marks muted and sprite 0 marks sound on.
    /// </summary>
    public void VoiceClick()
    {
        if (is_voiceOpen)
        {
            Voice.GetComponent<Image>().sprite = voice[1];
            this.GetComponentInParent<AudioSource>().enabled = false;
            Transform CardParent = this.transform.parent;
            foreach (var card in CardParent.GetComponentsInChildren<CardUI>(true))
            {
                card.GetComponents<AudioSource>()[0].enabled = false;
                card.GetComponents<AudioSource>()[1].enabled = false;
            }
            is_voiceOpen = false;
        }
        else
        {
            this.GetComponentInParent<AudioSource>().enabled = true;
            Voice.GetComponent<Image>().sprite = voice[0];

            Transform CardParent = this.transform.parent;
            foreach (var card in CardParent.GetComponentsInChildren<CardUI>(true))
            {
                card.GetComponents<AudioSource>()[0].enabled = true;
                card.GetComponents<AudioSource>()[1].enabled = true;
            }
            is_voiceOpen = true;
        }

    }

    public void ZhenDongClick()
    {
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
        GameCenterManager.Instance.ShowLeaderboardUI();
    }



    /// <summary>
    /// Folds the current score into the best for the active mode before restarting, e.g. a current
    /// 120 over a best of 90 makes the best 120. It then zeroes the current score, refills that
    /// mode's drop count from GameDefind and calls ReGame.
    /// </summary>
    public void ReBegin()
    {
        AndroidSDK.Instance.CAll_ShowInterstitialAd(null);
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
                if (GameSave.Instance().GetNowSorce_five > GameSave.Instance().GetHighestSorce_five)
                {
                    GameSave.Instance().GetHighestSorce_five = GameSave.Instance().GetNowSorce_five;
                }
                this.transform.parent.GetComponentInChildren<UI_Game>().highestSorce.text = GameSave.Instance().GetHighestSorce_five.ToString();
                break;
            case GameMode.FourLine:
                if (GameSave.Instance().GetNowSorce_four > GameSave.Instance().GetHighestSorce_four)
                {
                    GameSave.Instance().GetHighestSorce_four = GameSave.Instance().GetNowSorce_four;
                }
                this.transform.parent.GetComponentInChildren<UI_Game>().highestSorce.text = GameSave.Instance().GetHighestSorce_four.ToString();
                break;
        }
        this.transform.parent.GetComponentInChildren<UI_Game>().GetNow_Sorce = 0;
        if (Table.Instance().NowGameMode == GameMode.FiveLine)
        {
            GameSave.Instance().GetHowMangDropCount_5 = GameDefind.FiveLineCanDropCards;
        }
        else
        {
            GameSave.Instance().GetHowMangDropCount_4 = GameDefind.FourLineCanDropCards;
        }
        this.transform.parent.GetComponentInChildren<UI_Game>().ReGame();
        GoBackGame();
        UIMgr.Instance().CloseUI("UI_Stop");
    }
}
