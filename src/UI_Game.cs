/*
 * Runs the main play screen of a game in which numbered cards are stacked onto lines. It restores
 * or resets the board, tracks score, multiplier and experience, and manages the undo and discard
 * counters along with their video-ad refills. StateInit stores the next and back callbacks, then
 * runs Initialize, which clears the card areas, rebuilds lines through TopLineManager and
 * NewCardLineManager, and replays any saved card lists onto those lines. Most counters are kept
 * per game mode in GameSave, and Table.Instance().NowGameMode picks the four-line or five-line
 * slot on each read and write. Scoring adds experience, which only sets a target fill; Update
 * eases the bar toward that target and calls LevelUp when the bar is full.
 */
using System.Collections.Generic;
using Umeng;
using UnityEngine;
using UnityEngine.UI;

public class UI_Game : UIBase
{
    /// <summary>
    /// Back-to-start callback supplied through StateInit; GoBackOnClick invokes it only when it is
    /// not null.
    /// </summary>
    private GameEvent onGoStart;
    public Button Stop;
    public TMPro.TextMeshProUGUI highestSorce;

    public TMPro.TextMeshProUGUI Muilple;

    public Text Now_Sorce;

    public Transform SetCards;

    public Transform NewCards;
    public Transform TopButton;
    public Transform DownButton;
    public Transform Muilple_tran;

    public Button ShiPin;
    public Image TranshCan;
    public Button CheXiao;

    public Text howMangDropLefte;

    public Image cardSetRoot;
    public Image TranshCanKuang;

    public float DealTime;
    [Tooltip("X123_Mu是用来消除的时候方块的倍数显示")]
    public Transform X123_Mu;

    public TMPro.TextMeshProUGUI Now_Leve;
    public TMPro.TextMeshProUGUI Next_Leve;

    public Transform CanotCX;

    /// <summary>
    /// Popup passed to DestoryMup; each PlayMu_MoveUp tween callback sets it to its own popup just
    /// before destroying it.
    /// </summary>
    Transform Destory_MupX123;

    public Button Shipin_CX;
    public Image Experience;

    public Transform CanotDrop;

    public GameObject CX_NoAD;

    public Text cx_TimeText;
    public Text trash_TimeText;

    /// <summary>
    /// Set to false by NoNet when the matching count is zero, and set back to true by ReGame.
    /// </summary>
    private bool cx_FillInAd = true;
    private bool drop_FillInAd = true;

    #region Awake
    void Awake()
    {
        // Registers Intisze with GameCenterManager and caches GameSave's mode in this_mode;
        // ChangeCXCardNum compares this value with GameSave's mode until Initialize overwrites
        // this_mode with the table's current mode.
        GameCenterManager.Instance.SetGameCenterInitCallBack(Intisze);
        this_mode = GameSave.Instance().GetGameMode;
        Debug.Log(this_mode);
    }
    #endregion
    #region GetExperience 经验值
    /// <summary>
    /// Experience lives in GameSave; reads go straight there.
    /// </summary>
    public int GetExperience
    {
        get
        {
            return GameSave.Instance().GetExperience;
        }
        set
        {
            // Writes only on change, so assigning the current value does not recompute the bar
            // target; ExperienceInitialize assigning 0 while experience is already 0 leaves
            // targetExperienceValue unchanged.
            if (GameSave.Instance().GetExperience != value)
            {
                GameSave.Instance().GetExperience = value;
                ChangeExperienceTiao(value);
            }
         
        }
    }
    #endregion

    #region VideoEffect
    public void VideoEffect()
    {
        GameObject Effect_prefab = Resources.Load<GameObject>("Effect/Effect_2048");
        GameObject effect = Instantiate(Effect_prefab, transform);
        effect.SetActive(true);
    }
    #endregion
    #region ChangeExperienceTiao 改变经验条
    /// <summary>
    /// 改变经验条
    /// </summary>
    /// <param name="value">当前经验值</param>
    float targetExperienceValue;
    public void ChangeExperienceTiao(float value)
    {
        // Refreshes the level's experience cap before dividing, then stores the fill fraction that
        // Update eases Experience toward. The division is done in float because value is a float:
        // 50 experience against a cap of 200 gives a target of 0.25. A target of 1 or more makes
        // Update trigger LevelUp.
        GameSave.Instance().GetThisLeveMaxExperience = PokesTool.Get_LeveUpNeedExperience();
        targetExperienceValue = value / GameSave.Instance().GetThisLeveMaxExperience; 

    }
    #endregion

    #region GoBackOnClick
    public void GoBackOnClick()
    {
        // Closes the pause screen and has TopLineManager save every line before handing control to
        // onGoStart.
        UIMgr.Instance().CloseUI("UI_Stop");
        transform.GetComponentInChildren<TopLineManager>().SaveEveryLine();
        if(onGoStart!= null)
        {
            onGoStart();
        }
       

    }
    #endregion

    #region FuHuoEvent
    /// <summary>
    /// 复活添加卡牌
    /// </summary>
    public void FuHuoEvent()
    {
        // Removes the top five cards of every line after child 0. Destroy is deferred to the end
        // of the frame, so childCount stays fixed during the inner loop and f runs from
        // childCount-1 down to childCount-5, which is five iterations; each such line needs at
        // least five cards.
        Transform tran_SetCards = transform.Find("SetCards");
        for (int i = 1;i< tran_SetCards.childCount;i++)
        {
            Transform HasCardTran = tran_SetCards.GetChild(i).Find("Cards");
            for(int f = HasCardTran.childCount-1 ;f >= (HasCardTran.childCount - 5);f--)
            {
                Destroy(HasCardTran.GetChild(f).gameObject);
            }
        }
    }
    #endregion
    #region ChangeLeveColor
    public void ChangeLeveColor()
    {
        // Picks badge colors from GameInf.leve so that neither badge uses index 0. A level that is
        // a multiple of 7 is first bumped by one: level 7 becomes 8, which gives the current badge
        // index 1 and the next badge index 2. Level 6 gives current index 6; since (6+1)%7 is 0,
        // the next badge skips to (6+2)%7 = 1. The experience bar copies the current badge color.
        int leve = GameSave.Instance().GetLevel;
        if(leve % 7 == 0)
        {
            leve += 1;
        }
        Now_Leve.transform.parent.GetComponent<Image>().color = GameInf.leve[(leve) % 7];
        if ((leve+1) % 7 == 0)
        {
            Next_Leve.transform.parent.GetComponent<Image>().color = GameInf.leve[(leve + 2) % 7];
        }
        else
        {
            Next_Leve.transform.parent.GetComponent<Image>().color = GameInf.leve[(leve + 1) % 7];
        }
        Experience.GetComponent<Image>().color = Now_Leve.transform.parent.GetComponent<Image>().color;
    }
  
    #endregion
    #region LevelUp
    public void LevelUp()
    {
        // Update increments GameSave's level before calling this, so ChangeLeveColor below sees
        // the new level; the stored level is then overwritten with the incremented Now_Leve label,
        // keeping label and save in step. Setting experience, fillAmount and the target to 0 stops
        // Update from firing another level-up on the next frame. Writing GameSave's experience
        // directly bypasses the GetExperience setter, which is why ChangeExperienceTiao(0) is
        // called explicitly.
        GameObject Effect_LevelUp = Resources.Load<GameObject>("Effect/Effect_LeveUp01");
        Instantiate(Effect_LevelUp, transform);
        GameSave.Instance().GetExperience = 0;
        Experience.GetComponent<Image>().fillAmount = 0f;
        ChangeExperienceTiao(0);
        Now_Leve.text = (int.Parse(Now_Leve.text) + 1).ToString();
        Next_Leve.text = (int.Parse(Next_Leve.text) + 1).ToString();

        ChangeLeveColor();
        GameSave.Instance().GetThisLeveMaxExperience = PokesTool.Get_LeveUpNeedExperience();
        GameSave.Instance().GetLevel = int.Parse(Now_Leve.text);
        // Levels 2 to 5 each open their own card panel; after that, every level divisible by 3 (6,
        // 9, 12...) opens UI_Card_PTSJ, since level 3 already has its own case.
        switch (GameSave.Instance().GetLevel)
        {
            case 2:
                UIMgr.Instance().GetUI("UI_Card_CX");
                break;
            case 3:
                UIMgr.Instance().GetUI("UI_Card_WNP");
                break;
            case 4:
                UIMgr.Instance().GetUI("UI_Card_ZD");
                break;
            case 5:
                UIMgr.Instance().GetUI("UI_Card_FiveLeve");
                break;
            default:
                if(GameSave.Instance().GetLevel % 3 == 0)
                {
                    UIMgr.Instance().GetUI("UI_Card_PTSJ");
                }
              
                break;
        }
    }
    #endregion

    #region 评价一下
    void rate(bool a)
    {

    }
    #endregion
    #region 是否显示提示
    public void IS_TanTishi(Card card)
    {
        // Shows each prop card's tutorial panel only the first time: prop number 0, 1 or 2 checks
        // its own GameSave flag, opens its panel and sets the flag to 1. Any other prop number
        // does nothing.
        switch(card.GetPropNum)
        {
            case 0:
                if (GameSave.Instance().GetIs_FirstWNP == 0)
                {
                    //提示
                    UIMgr.Instance().GetUI("UI_WNP");
                    GameSave.Instance().GetIs_FirstWNP = 1;
                }
                break;
            case 1:
                if (GameSave.Instance().GetIs_FirstZD == 0)
                {
                    //提示
                    UIMgr.Instance().GetUI("UI_Zd_");
                    GameSave.Instance().GetIs_FirstZD = 1;

                }
                break;
            case 2:
                if (GameSave.Instance().GetIs_FirstCX == 0)
                {
                    //提示
                    UIMgr.Instance().GetUI("UI_CX_");
                    GameSave.Instance().GetIs_FirstCX = 1;
                }
                break;
        }

    }
    #endregion

    #region 清除本地信息
    public void CleanLocatDate()
    {
        // Resets the level to 1 and clears the three tutorial flags, so IS_TanTishi shows every
        // prop panel again.
        GameSave.Instance().GetLevel = 1;
        GameSave.Instance().GetIs_FirstCX = 0;
        GameSave.Instance().GetIs_FirstWNP = 0;
        GameSave.Instance().GetIs_FirstZD = 0;
    }

    #endregion
    #region Start
    void Start()
    {
        // The multiplier badge is shown only while the saved multiplier is above 1, the same rule
        // ChangeMuilple applies when the multiplier grows.
        Stop.onClick.AddListener(StopUI);
        ShiPin.onClick.AddListener(ShiPinOnClick);
        if (GameSave.Instance().GetMuilple >1)
        {
            Muilple_tran.gameObject.SetActive(true);
        }
        else
        {
            Muilple_tran.gameObject.SetActive(false);
        }
        CheXiao.onClick.AddListener(CheXiaoOnClick);

        Shipin_CX.onClick.AddListener(ShiPinCXOnclick);
    }
    #endregion
    #region Initialize
    public void Initialize()
    {
        // Stays -1 for any mode other than four-line or five-line; if a saved game is then
        // restored, ChangeDropCardNum(-1) shows the trash can with -1, because only 0 switches to
        // the video button.
        int HowMangXiaofeidian = -1;
        switch ((Table.Instance().NowGameMode))
        {
            case GameMode.FiveLine:
                Umeng.Analytics.Event("PlayFiveLineCount");
                HowMangXiaofeidian = GameSave.Instance().GetHowMangDropCount_5;
                break;
            case GameMode.FourLine:
                Umeng.Analytics.Event("PlayFourLineCount");
                HowMangXiaofeidian = GameSave.Instance().GetHowMangDropCount_4;
                break;
            default:
                break;
        }
        Debug.Log("丢弃次数: "+ HowMangXiaofeidian);

        // Order matters: the card areas are cleared and the lines rebuilt before any saved cards
        // are instantiated into them, and CalculateSize runs on the LineManager, even an inactive
        // one, before CreatLine.
        ExperienceInitialize();
        NewCardsInitialize();
        SorceInitialize();
        //进行加载上一次在退出的时候保存的关卡信息
        SetcardsInitialize();
        transform.GetComponentInChildren<LineManager>(true).CalculateSize();
        //创建新行
        this.TopLineManager.CreatLine();
        this.NewCardLineManager.CreatNewCard();
        ProInitialize();
        // Clears PokesTool's drag and prop state so that nothing from a previous session is
        // treated as in motion.
        PokesTool.is_move = false;
        PokesTool.MoveCard = null;
        PokesTool.is_haveProCard = false;

        // Each inner list holds the card numbers of one line and is restored onto the
        // TopLineManager child at index i+2, so list 0 goes to the third child.
        List<List<int>> cardlist = GameSave.Instance().GetSave(Table.Instance().NowGameMode);
        bool is_NewStart = true;
        if (cardlist.Count > 0)
        {
            //直接加载之前的关卡
            Transform Card_prefab = transform.Find("Card");
            for (int i = 0; i < cardlist.Count; i++)
            {
                Transform Line = transform.GetComponentInChildren<TopLineManager>().transform.GetChild(i + 2);
                Transform lineTouming = Line.Find("TouMing");
                for (int j = 0; j < cardlist[i].Count; j++)
                {
                    Transform pare = Line.Find("Cards");
                    Transform card = Instantiate(Card_prefab, pare);
                    card.GetComponent<CardUI>().card.Num = cardlist[i][j];
                    card.GetComponent<RectTransform>().sizeDelta = CardSize;
                    card.GetComponent<CardUI>().MState = CardState.Idle;
                    // Each card moves the line's TouMing marker down by one Group.space; a
                    // non-empty line then moves it back up by one, so a line of 3 cards ends 2
                    // spaces below its start. Any non-empty line marks the game as resumed.
                    lineTouming.position = lineTouming.position - new Vector3(0, transform.GetComponentInChildren<Group>().space, 0);
                }
                if(cardlist[i].Count > 0)
                {
                    lineTouming.position = lineTouming.position + new Vector3(0, transform.GetComponentInChildren<Group>().space, 0);
                    is_NewStart = false;
                }
            }

            // A resumed game keeps its saved discard count and undo count, and the undo setter
            // caps the saved count at 1. A count of 0 shows the video-undo button; any other value
            // shows the cannot-undo state.
            ChangeDropCardNum(HowMangXiaofeidian);

            //是否显示悔棋按钮的问题
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FourLine:
                    GetCheXiaoNum = GameSave.Instance().GetCXnum_4;
                    break;
                case GameMode.FiveLine:
                    GetCheXiaoNum = GameSave.Instance().GetCXnum_5;
                    break;
                default:
                    break;
            }
            Debug.Log(GetCheXiaoNum);
            if(GetCheXiaoNum == 0)
            {
                CheXiaoImageDeal(0);
            }
            else
            {
                CheXiaoImageDeal(1);
            }
           
        }
        //进行初始化分数等操作
   
        if(is_NewStart)
        {
            // Runs when nothing was restored, including when every saved list is empty, so such
            // games also get a fresh discard count and the undo reset.
            TranshCanInitialize();

            ChangeCXCardNum();
        }
        // Overwrites the mode cached in Awake, so later ChangeCXCardNum calls compare the table
        // mode against GameSave's mode.
        this_mode = Table.Instance().NowGameMode;
        PokesTool.Is_FirstRunApp = false;

      
    }
    public void ChangeCXCardNum()
    {
        // num starts at 1 and changes only in the mode-switch branch, which first writes 1 for the
        // current mode and reads it back. A positive result shows state 1 (cannot undo), and 0
        // shows the video-undo button.
        int num = 1;
        if (this_mode != GameSave.Instance().GetGameMode)
        {
            if (this_mode == GameMode.FiveLine)
            {
                GameSave.Instance().GetCXnum_5 = 1;
                num = GameSave.Instance().GetCXnum_5;
            }
            else
            {
                GameSave.Instance().GetCXnum_4 = 1;
                num = GameSave.Instance().GetCXnum_4;
            }
        }
        GetCheXiaoNum = num;
        if (GetCheXiaoNum == 0)
        {
            CheXiaoImageDeal(num);
        }
        else if (GetCheXiaoNum > 0)
        {
            CheXiaoImageDeal(1);
        }

    }

    /// <summary>
    /// Game mode this screen last worked with: set from GameSave in Awake and from Table in
    /// Initialize and ReGame.
    /// </summary>
    public GameMode this_mode;

    #endregion
    #region ReGame
    /// <summary>
    /// 再来一次
    /// </summary>
    public void ReGame()
    {
        // Clears the local save through PokesTool before rebuilding score, experience and the card
        // areas, then resets undo to 1, both ad-fill flags, and the discard allowance for the
        // current mode.
        PokesTool.CleanLocaSave();
        SorceInitialize();
        ExperienceInitialize();
        SetcardsInitialize();
        NewCardsInitialize();

        this.TopLineManager.CreatLine();
        this.NewCardLineManager.CreatNewCard();
        ProInitialize();
        PokesTool.is_move = false;
        PokesTool.MoveCard = null;
        PokesTool.is_haveProCard = false;
        CheXiaoImageDeal(1);
        GetCheXiaoNum = 1;
        this_mode = Table.Instance().NowGameMode;
        PokesTool.Is_FirstRunApp = false;
        cx_FillInAd = true;
        drop_FillInAd = true;
        // Shows the trash can and hides the video and cannot-discard overlays before the count is
        // set, because NoNet may have swapped them.
        TranshCan.gameObject.SetActive(true);
        ShiPin.gameObject.SetActive(false);
        CanotDrop.gameObject.SetActive(false);
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
                HowMangDropLefte = GameDefind.FiveLineCanDropCards;
              
                break;
            case GameMode.FourLine:
                HowMangDropLefte = GameDefind.FourLineCanDropCards;
                break;     
            default:
                break;
        }
    }
    #endregion
    #region ProInitialize
    public void ProInitialize()
    {
        // Sizes the prop slot to match one card cell.
        transform.Find("Prop").GetComponent<RectTransform>().sizeDelta = CardSize;
    }
    #endregion
    #region CheXiaoOnClick
    /// <summary>
    /// 悔棋按钮点击
    /// </summary>
    public void CheXiaoOnClick()
    {
        // Undo needs a remaining undo, a non-empty chexiaoyongNewCards list and a target line in
        // CheXiaoUse[0]; if the first two conditions hold but CheXiaoUse is empty, nothing
        // happens. The top card of that line flies back to the position of the last NewCards
        // child, and its original tween endpoints are parked in from and to so ReTweenFromTo can
        // restore them.
        Transform newcards = transform.Find("NewCards");
        if (GetCheXiaoNum > 0 && PokesTool.chexiaoyongNewCards.Count > 0)
        {
            if (PokesTool.CheXiaoUse.Count > 0)
            {
                //删除因为属性卡牌的顶端为空白卡牌
                Transform pare = transform.Find("SetCards/" + PokesTool.CheXiaoUse[0]).Find("Cards");
                lastone = pare.GetChild(pare.childCount - 1);
                // Only when the line has more than two children is the TouMing marker moved back
                // up one Group.space.
                if (pare.childCount > 2)
                {
                    Transform tou = transform.Find("SetCards/" + PokesTool.CheXiaoUse[0]).Find("TouMing");
                    tou.position = tou.position + new Vector3(0, transform.GetComponentInChildren<Group>().space, 0);
                }
                //修改新卡牌区卡牌
                Transform card_prefab = transform.Find("NewCards/Card");

                from = lastone.GetComponent<CardUI>().TweenPos.from;
                to = lastone.GetComponent<CardUI>().TweenPos.to;

                //修改撤销的卡牌到新行上的post
                lastone.GetComponent<CardUI>().TweenPos.from = lastone.position;
                lastone.GetComponent<CardUI>().TweenPos.to = newcards.GetChild(newcards.childCount - 1).position;
                lastone.GetComponent<CardUI>().TweenPos.OnFinshed = ReTweenFromTo;
                lastone.GetComponent<CardUI>().TweenPos.Play();

                // Both undo lists are cleared, so a given placement can be undone at most once;
                // when the count reaches 0, the video-undo button is shown.
                PokesTool.MoveCard = null;
                PokesTool.chexiaoyongNewCards.Clear();
                PokesTool.CheXiaoUse.Clear();
                GetCheXiaoNum -= 1;

                if (GetCheXiaoNum <= 0)
                {
                    CheXiaoImageDeal(0);
                }
            }
        }
        else
        {
            Debug.Log(PokesTool.CheXiaoUse.Count + "    " + GetCheXiaoNum);
            Debug.Log("不可撤销");
        }
        NoAdFillIn();
    }
    /// <summary>
    /// Shared by CheXiaoOnClick and ReTweenFromTo: these hold the card in flight and its original
    /// tween endpoints, and must not change until OnFinshed fires.
    /// </summary>
    Transform lastone;
    Vector3 from;
    Vector3 to;
    public void ReTweenFromTo()
    {
        //将位置恢复成原来的
        Transform newcards = transform.Find("NewCards");
        // The card is reparented into NewCards only after the flight and gets raycasts back so it
        // can be dragged again. DestoryDaoShuDiErCardJB is then called, the new-card line's
        // repositionTime is set to 0.3, and the restored endpoints are put back before the scale
        // tween plays.
        lastone.parent = newcards;
        lastone.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
        newcards.GetComponentInChildren<NewCardLineManager>().DestoryDaoShuDiErCardJB();
        newcards.GetComponentInChildren<NewCardLineManager>().repositionTime = 0.3f;
        lastone.GetComponent<CardUI>().TweenPos.from = from;
        lastone.GetComponent<CardUI>().TweenPos.to = to;
        lastone.GetComponent<CardUI>().TweenScale.Play();
    }
    /// <summary>
    /// 无广告的时候填充
    /// </summary>
    public void NoAdFillIn()
    {
        if(GetCheXiaoNum == 0)
        {
            
        }
        if(GetDropCardCount == 0)
        {
            
        }
    }

    /// <summary>
    /// 是否显示悔棋图片
    /// num = 0 的时候显示视频撤销按钮
    /// num = 1 的时候显示不可以撤销
    /// num = 2 的时候显示可以撤销
    /// </summary>
    /// <param name="num"></param>
    public void CheXiaoImageDeal(int num)
    {
        // 0 shows only the video-undo button, 1 only the CanotCX marker, and 2 only the undo
        // button. State 2 plays the button's BasicTween only when the button was not already
        // active in the hierarchy, so repeated calls do not replay it.
        switch (num)
        {
            #region 没有新的撤销显示悔棋按钮
            case 0:
                Shipin_CX.gameObject.SetActive(true);
                CheXiao.gameObject.SetActive(false);
                CanotCX.gameObject.SetActive(false);
                break;
            #endregion
            #region 无法撤销
            case 1:
                Shipin_CX.gameObject.SetActive(false);
                CheXiao.gameObject.SetActive(false);
                CanotCX.gameObject.SetActive(true);
                break;
            #endregion
            #region 可以撤销
            case 2:
                Shipin_CX.gameObject.SetActive(false);
                if (!CheXiao.gameObject.activeInHierarchy)
                {
                    CheXiao.GetComponent<BasicTween>().Play();
                }
                CheXiao.gameObject.SetActive(true);
                CanotCX.gameObject.SetActive(false);
                break;
            #endregion
            default:
                break;
        }
    }

   
    public int GetCheXiaoNum
    {
        get
        {
            // Reads the undo count for the current mode; any mode other than the two line modes
            // falls back to the four-line slot.
            GameMode current = Table.Instance().NowGameMode;
            switch (current)
            {
                case GameMode.FiveLine:
                    return GameSave.Instance().GetCXnum_5;
                  
                case GameMode.FourLine:
                    return GameSave.Instance().GetCXnum_4;
         
            }
            return GameSave.Instance().GetCXnum_4;
        }
        set
        {
            // Values above 1 are clamped to 1, so a watched video on top of an existing undo still
            // leaves 1. The label under CheXiao is always updated, but only the two line modes
            // store the value.
            if(value > 1)
            {
                value = 1;
            }
            CheXiao.transform.Find("Text").GetComponent<Text>().text = value.ToString();
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    GameSave.Instance().GetCXnum_5 = value;
                    break;
                case GameMode.FourLine:
                    GameSave.Instance().GetCXnum_4 = value;
                    break;
            }

        }
    }

    public int GetDropCardCount
    {
        get
        {
            // Parses the count straight from the trash can's label, so that label must hold an
            // integer or int.Parse throws FormatException.
            return int.Parse(TranshCan.transform.Find("HowMangDropLeft").GetComponent<Text>().text);
        }
        set
        {
            // Label and save are written only when the value differs from the label. A positive
            // saved count for the mode swaps the video button back to the trash can; a count of 0
            // leaves visibility unchanged here.
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    if (int.Parse(TranshCan.transform.Find("HowMangDropLeft").GetComponent<Text>().text) != value)
                    {
                        TranshCan.transform.Find("HowMangDropLeft").GetComponent<Text>().text = value.ToString();
                        GameSave.Instance().GetHowMangDropCount_5 = value;

                    }
                    if(GameSave.Instance().GetHowMangDropCount_5 > 0)
                    {
                        ShiPin.transform.gameObject.SetActive(false);
                        TranshCan.transform.gameObject.SetActive(true);
                    }
                
                    break;
                case GameMode.FourLine:
                    if (int.Parse(TranshCan.transform.Find("HowMangDropLeft").GetComponent<Text>().text) != value)
                    {
                        TranshCan.transform.Find("HowMangDropLeft").GetComponent<Text>().text = value.ToString();
                        GameSave.Instance().GetHowMangDropCount_4 = value;
                    }
                    if (GameSave.Instance().GetHowMangDropCount_4 > 0)
                    {
                        ShiPin.transform.gameObject.SetActive(false);
                        TranshCan.transform.gameObject.SetActive(true);
                    }
                
                    break;
            }
            NoAdFillIn();
        }
    }
    #endregion
    /// <summary>
    /// Cell size taken from cardSetRoot's rect; restored cards and the prop slot are sized to it,
    /// and PlayMu_MoveUp uses its height for the rise distance.
    /// </summary>
    public Vector2 CardSize
    {
        get
        {
            return cardSetRoot.rectTransform.rect.size;
        }
    }
    #region HowMangDropLefte数量
    /// <summary>
    /// 获取丢弃框可以丢弃的数量
    /// </summary>
    public int HowMangDropLefte
    {
        // The getter reads the saved count for the mode and defaults to 1 for other modes. The
        // setter writes the label, and both branches call ChangeDropCardNum, so visibility is
        // refreshed even for an unchanged value; the save is written only on change.
        get
        {
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    return GameSave.Instance().GetHowMangDropCount_5;
                case GameMode.FourLine:
                    return GameSave.Instance().GetHowMangDropCount_4;
              
            }
            return 1;
        }
        set
        {
            howMangDropLefte.text = value.ToString();
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    if (GameSave.Instance().GetHowMangDropCount_5 != value)
                    {
                        ChangeDropCardNum(value);
                        GameSave.Instance().GetHowMangDropCount_5 = value;
                    }
                    else
                    {
                        ChangeDropCardNum(value);
                    }
                    
                    break;
                case GameMode.FourLine:
                    if (GameSave.Instance().GetHowMangDropCount_4 != value)
                    {
                        ChangeDropCardNum(value);
                        GameSave.Instance().GetHowMangDropCount_4 = value;
                    }
                    else
                    {
                        ChangeDropCardNum(value);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 改变显示丢弃数量
    /// </summary>
    /// <param name="num"></param>
    public void ChangeDropCardNum(int num)
    {
        // Exactly 0 swaps the trash can for the video button; every other value, negatives
        // included, shows the trash can.
        howMangDropLefte.text = num.ToString();
        if (num == 0)
        {
            TranshCan.gameObject.SetActive(false);
            ShiPin.gameObject.SetActive(true);
        }
        else
        {
            TranshCan.gameObject.SetActive(true);
            ShiPin.gameObject.SetActive(false);
        }
    }

    public void ShiPinOnClick()
    {
        // Requests an interstitial ad; ShiPinBoFang is told whether it succeeded.
        AndroidSDK.Instance.CAll_ShowInterstitialAd(ShiPinBoFang);
        
    }
    public void ShiPinCXOnclick()
    {
        AndroidSDK.Instance.CAll_ShowInterstitialAd(ShiPinCXBoFang);
    }
    public void ShiPinCXBoFang(bool is_succ)
    {
        Debug.Log("撤销插屏回调: " + is_succ);
        if (is_succ)
        {
            // After a successful video, an empty CheXiaoUse means there is no placement to undo,
            // so state 1 is shown; otherwise the undo button appears. The count then rises by one,
            // which the setter clamps to 1.
            if(PokesTool.CheXiaoUse.Count == 0)
            {
                CheXiaoImageDeal(1);
            }
            else
            {
                CheXiaoImageDeal(2);
            }
            GetCheXiaoNum += 1;
        }
        else
        {
            AndroidSDK.Instance.ShowToast("请稍后再试");
        }
    }
    public void ShiPinBoFang(bool is_succ)
    {
        Debug.Log("垃圾桶插屏回调: " + is_succ);
        if(is_succ)
        {
            // A successful video grants one discard: from 0, the setter stores 1 and
            // ChangeDropCardNum shows the trash can, and the frame color is reset to normal. On
            // failure a toast is shown instead.
            HowMangDropLefte += 1;
            ShiPin.gameObject.SetActive(false);
            TranshCan.gameObject.SetActive(true);
            TranshCanKuang.color = GameInf.TranshCanKuang_Normal;
        }
        else
        {
            
            AndroidSDK.Instance.ShowToast("请稍后再试");
        }
       
    }
    public void StopAD()
    {

    }
    #endregion
    #region StopUI
    public void StopUI()
    {
        // Opens the pause screen and then finds it by name; GameObject.Find only returns an active
        // object named exactly UI_Stop, so GetUI must have activated it before UpDateSorce is
        // called.
        UIMgr.Instance().GetUI("UI_Stop",true);
        GameObject UI_stop = GameObject.Find("UI_Stop");
        UI_stop.GetComponent<UI_Stop>().UpDateSorce();
    }
    #endregion
    #region TopLineManager
    public TopLineManager TopLineManager
    {
        get
        {
            // Looked up on every access with GetComponentInChildren, which by default skips
            // inactive children.
            return GetComponentInChildren<TopLineManager>();
        }
    }
    #endregion
    #region NewCardLineManager
    public NewCardLineManager NewCardLineManager
    {
        get
        {
            return GetComponentInChildren<NewCardLineManager>();
        }
    }
    #endregion
    #region GetSorce
    public int GetNow_Sorce
    {
        get
        {
            // Score is kept per mode; other modes read 0 and ignore writes. The setter stores the
            // raw score and displays it formatted by PokesTool.HuanSuan.
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    return GameSave.Instance().GetNowSorce_five;
                case GameMode.FourLine:
                    return GameSave.Instance().GetNowSorce_four;
         
            }
            return 0;
        }
        set
        {
            switch (Table.Instance().NowGameMode)
            {
                case GameMode.FiveLine:
                    GameSave.Instance().GetNowSorce_five = value;
                    ChangeSorce(PokesTool.HuanSuan(value));
                    break;
                case GameMode.FourLine:
                    GameSave.Instance().GetNowSorce_four = value;
                    ChangeSorce(PokesTool.HuanSuan(value));
                    break;
         
            }
          
        }
    }
    /// <summary>
    /// 改变当前分数
    /// </summary>
    /// <param name="str"></param>
    public void ChangeSorce(string str)
    {
        Now_Sorce.text = str;
    }
    #endregion
    #region 播放动画
    public void PlayMu_MoveUp(Transform Card, int Contine_Destory, Color co)
    {
        // Only chains of 2 or more get a popup. The X123_Mu template is cloned under the card's
        // grandparent, tinted with co, labelled X plus the count, and tweened upward by 30% of a
        // card's height: a 100-unit card rises 30 units.
        if (Contine_Destory > 1)
        {


            Transform obj = Instantiate(X123_Mu, Card.parent.parent);
            obj.name = "newMup";
            obj.Find("BG").GetComponent<UnityEngine.UI.Image>().color = co;
            obj.position = Card.position;
            obj.gameObject.SetActive(true);
            BasicTween tween = obj.GetComponent<BasicTween>();
            tween.from = obj.position;
            tween.to = obj.position + new Vector3(0, CardSize.y * 0.3f, 0);
            Destory_MupX123 = obj;
            // The callback points Destory_MupX123 back at its own popup before calling DestoryMup,
            // so when several popups overlap, each one destroys itself rather than the one spawned
            // last.
            tween.OnFinshed = () => { Destory_MupX123 = obj; DestoryMup(); };
            tween.Play();
            Text t = obj.Find("BG/Text").GetComponent<Text>();
            t.text = "X" + Contine_Destory.ToString();
        }
    }

    public void DestoryMup()
    {
        Debug.Log(Destory_MupX123.name);
        // DestroyImmediate removes the popup at once instead of at the end of the frame.
        DestroyImmediate(Destory_MupX123.gameObject);
    }
    #endregion
    #region ChangeMuilple
    public void ChangeMuilple()
    {
        // The multiplier grows by one per call up to 99 and never beyond; the badge is shown once
        // it is above 1.
        if (GameSave.Instance().GetMuilple < 99)
        {
            GameSave.Instance().GetMuilple += 1;
        }
        if (GameSave.Instance().GetMuilple > 1)
        {
            Muilple_tran.gameObject.SetActive(true);
        }
        Muilple.text = GameSave.Instance().GetMuilple.ToString();
    }
    #endregion
    #region StateInit 状态
    public void StateInit(GameEvent gonext, GameEvent GoBack)
    {
        // Stores the next and back callbacks, then builds the board through Initialize.
        onGoNext = gonext;
        onGoStart = GoBack;
        Initialize();
    }
    #endregion
    #region GoNext
    public void GoNext()
    {
        if (onGoNext != null)
        {
            Debug.Log("--------------------------------------");
            onGoNext();
        }
    }

    #endregion
    #region TranshCanInitialize
    public void TranshCanInitialize()
    {
        // Resets the discard count to the mode's GameDefind allowance; going through
        // HowMangDropLefte also writes the label, refreshes visibility and saves. Other modes get
        // no count here.
        Debug.Log(Table.Instance().NowGameMode);
        TranshCan.gameObject.SetActive(true);
        ShiPin.gameObject.SetActive(false);
        if ((Table.Instance().NowGameMode) == GameMode.FiveLine)
        {
            HowMangDropLefte = GameDefind.FiveLineCanDropCards;
        }
        else if ((Table.Instance().NowGameMode) == GameMode.FourLine)
        {
            HowMangDropLefte = GameDefind.FourLineCanDropCards;
        }
    }
    #endregion
    #region ExperienceInitialize 经验条
    public void ExperienceInitialize()
    {
        GetExperience = 0;
    }
    #endregion
    #region SetcardsInitialize
    /// <summary>
    /// 集合卡牌初始化
    /// </summary>
    public void SetcardsInitialize()
    {
        // Walks backwards because DestroyImmediate removes each child at once and shifts later
        // indices. The child named xuxian and child 0 are kept; child 0 only has its LineManager's
        // is_hepaiing flag cleared.
        for (int i = SetCards.childCount - 1; i >= 0; i--)
        {
            if (SetCards.GetChild(i).name != "xuxian")
            {
                if (i != 0)
                {
                    DestroyImmediate(SetCards.GetChild(i).gameObject);
                }
                else
                {
                    SetCards.GetChild(i).GetComponent<LineManager>().is_hepaiing = false;
                }
            }
        }
        
    }
    #endregion
    #region NewCardsInitialize
    /// <summary>
    /// 新卡牌区域初始化
    /// </summary>
    public void NewCardsInitialize()
    {
        // Keeps child 0 and destroys the rest; Destroy is deferred to the end of the frame, so
        // childCount and indices stay stable during this forward loop.
        for (int i = 0; i < NewCards.childCount; i++)
        {
            if (i != 0)
            {
                Destroy(NewCards.GetChild(i).gameObject);
            }
        }
    }
    #endregion
    #region SorceInitialize
    /// <summary>
    /// 分数相关初始化
    /// </summary>
    public void SorceInitialize()
    {
        #region 最高分数
        // The level labels show the saved level and the one after it, and are written again at the
        // end of this block. The current and highest scores shown belong to the active mode and
        // are formatted with HuanSuan.
        Now_Leve.text = GameSave.Instance().GetLevel.ToString();
        Next_Leve.text = (GameSave.Instance().GetLevel + 1).ToString();

        TopButton.Find("HowManyMuilple/num").GetComponent<TMPro.TextMeshProUGUI>().text = GameSave.Instance().GetMuilple.ToString();
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine:
               
                highestSorce.text = PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_five);
                TopButton.Find("NowSorce/NowSorce").GetComponent<UnityEngine.UI.Text>().text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_five);
                break;
            case GameMode.FourLine:
               
                highestSorce.text =  PokesTool.HuanSuan(GameSave.Instance().GetHighestSorce_four);
                TopButton.Find("NowSorce/NowSorce").GetComponent<UnityEngine.UI.Text>().text = PokesTool.HuanSuan(GameSave.Instance().GetNowSorce_four);
                break;
     
        }
        Now_Leve.text = GameSave.Instance().GetLevel.ToString();
        Next_Leve.text = (GameSave.Instance().GetLevel + 1).ToString();
        #endregion

    }
    #endregion
    #region 判断是否游戏结束
    /// <summary>
    /// 判断是否游戏结束
    /// </summary>
    public void PanDuan_IsGameOver()
    {
        #region 方法一
         // 1. 集合区所有行都不能再往上添加卡牌了
        bool is_Top_Max = true;
        // xuxian is moved to the last sibling first, so indices 1 to MAXLine refer only to card
        // lines.
        Transform tran_SetCards = transform.Find("SetCards");
        tran_SetCards.Find("xuxian").transform.SetSiblingIndex(tran_SetCards.childCount - 1);
        for (int i = 1; i < GameInf.MAXLine + 1; i++)
        {
            // A line counts as full once its Cards holder has MAXCardInLine+1 children; any line
            // below that keeps the game going.
            if (tran_SetCards.GetChild(i).Find("Cards").childCount < GameInf.MAXCardInLine + 1)
            {
                is_Top_Max = false;
            }
        }
        // 2. 新卡池的卡牌与任意一行最后一张卡牌数字不同
        bool is_card_Null = true;
        if (is_Top_Max)
        {
            Transform tran_NewCards = transform.Find("NewCards");
            Transform NewCard = tran_NewCards.GetChild(tran_NewCards.childCount - 1);
            for (int i = 1; i < GameInf.MAXLine + 1; i++)
            {
                Transform HasCardTran = tran_SetCards.GetChild(i).Find("Cards");
                // Compares the displayed text of the new card, taken from the last child of
                // NewCards, with each line's top card; a match on any line means a move is still
                // possible.
                if (HasCardTran.GetChild(HasCardTran.childCount - 1).Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text == NewCard.Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text)
                {
                    is_card_Null = false;
                }
            }
        }

        // Only when both conditions hold is the local save cleared, before onGoNext runs.
        if (is_Top_Max && is_card_Null)
        {
            //游戏结束
            PokesTool.CleanLocaSave();
            GoNext();
        }
        #endregion

    }
    #endregion
    #region ChangeSorce
    /// <summary>
    /// 改变分数
    /// </summary>
    /// <param name="num"></param>
    public void ChangeSorce(int num)
    {
        #region 方法一
        // Score gain is num times the saved multiplier times PokesTool.ContineDestory times
        // GameDefind.ExperienceMup: num 8, multiplier 2 and a chain of 3 give 48 times
        // ExperienceMup. Experience uses the same product but reads the multiplier from the
        // Muilple label, and its setter updates the bar target that Update animates.
        GetNow_Sorce +=  num * GameSave.Instance().GetMuilple *  PokesTool.ContineDestory * GameDefind.ExperienceMup;
     
        GetExperience += num * int.Parse(Muilple.text) * PokesTool.ContineDestory * GameDefind.ExperienceMup;
        
        #endregion

    }
    #endregion
    #region Update
    void Update()
    {
        // Accumulates scaled frame time into CardManager.instance.PlayerTime.
        CardManager.instance.PlayerTime += Time.deltaTime;

        // Each frame the bar closes 10% of the remaining gap, so going from 0 toward 0.5 it reads
        // 0.05, 0.095, 0.1355 and so on, then snaps to the target once within 0.01. The speed
        // therefore depends on frame rate.
        Experience.fillAmount = Mathf.Lerp(Experience.fillAmount, targetExperienceValue, 0.1f);

        // 如果已经非常接近目标值，直接设置为目标值
        if (Mathf.Abs(targetExperienceValue - Experience.fillAmount) < 0.01f)
        {
            Experience.fillAmount = targetExperienceValue;
        }

        // A full bar raises the saved level here and calls LevelUp, which resets the fill and
        // target to 0 so this runs once per level.
        if(Experience.fillAmount >= 1)
        {
            GameSave.Instance().GetLevel += 1;
            LevelUp();
        }

        #region 返回检测
        // The Android back button opens the pause screen unless it is already open.
        if(AndroidSDK.Instance.ClickBack())
        {
            if(!UIMgr.Instance().IsOpend("UI_Stop"))
            {
                StopUI();
            }
           
        }
        #endregion

        AndroidSDK.Instance.Update_BannerIsShow();
    }
    #endregion

    public void NoNet()
    {
        Debug.Log("进入网络没有连接操作-----------------------------------");
        // Without network, a used-up undo or discard shows its cannot marker instead of the video
        // button and clears the matching fill flag.
        if(GetCheXiaoNum == 0)
        {
            CheXiao.transform.gameObject.SetActive(false);
            Shipin_CX.transform.gameObject.SetActive(false);
            CanotCX.transform.gameObject.SetActive(true);
            cx_FillInAd = false;
        }
        if(GetDropCardCount == 0)
        {
            TranshCan.transform.gameObject.SetActive(false);
            ShiPin.transform.gameObject.SetActive(false);
            CanotDrop.transform.gameObject.SetActive(true);
            drop_FillInAd = false;
        }
    }

    #region GetMuilpe
    public int GetMuilpe
    {
        get
        {
            return GameSave.Instance().GetMuilple;
        }
        set
        {
            // Writes only on change and keeps the Muilple label in step; unlike ChangeMuilple, it
            // neither caps at 99 nor toggles the badge.
            if(GameSave.Instance().GetMuilple != value)
            {
                GameSave.Instance().GetMuilple = value;
                Muilple.text = value.ToString();
            }    
        }
    }
    #endregion

    public void Intisze(bool is_)
    {
        if (is_)
        {
            
        }
    }
}
