/*
 * Drives one card object in a card-merging game. CardUI mirrors its Card data (Num, GetPropNum)
 * into text, color and sprite, and it moves through CardState transitions assigned via MState.
 * Each transition adds or removes ReEventTrigger and toggles raycasts. A settling card joins the
 * group in fatherjd. A merge runs MovUp and then DestoryCard, which doubles the surviving number
 * and scores it; it then either chains through CardAllChangeSmall to LineManager.Begin_Hepai or,
 * at GameInf.Maxnum, flies the card off with MaxNumDeal. Shared state lives in PokesTool
 * (Maxnumparent, is_haveProCard, ContineDestory) and in each LineManager's is_hepaiing flag.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌预制物状态.
/// </summary>
public enum CardState
{
    None,
    Idle,
    MoveAble,
    New,
    Delete

}
/// <summary>
/// 卡牌预制物
/// </summary>
public class CardUI : MonoBehaviour
{
    /// <summary>
    /// Group transform the card joins in MoveToIdle. ChangeFatherTran sets it, and it must be set
    /// before the MoveAble→Idle transition reads it.
    /// </summary>
    private Transform fatherjd;
    #region 变量
    /// <summary>
    /// Data shown by this object: Num drives the text and color, and GetPropNum is -1 for a normal
    /// card and 0, 1 or 2 for a prop card.
    /// </summary>
    public Card card = new Card();
    public int tools = -1;
    private CardState mState;
    /// <summary>
    /// Prop behavior, null for a normal card. ChangeCard sets it via SetDJ, or ChangeToProCard sets
    /// it directly, and the merge hooks HeBinCard_ReadyEvent and HeBinOver_Event invoke it.
    /// </summary>
    private IInterfaceCard daoju;
    /// <summary>
    /// Second Card bound by SetCardData. Its change callback plays the merge-count scale tween
    /// instead of repainting the card.
    /// </summary>
    public Card carData;
    /// <summary>
    /// Gate for Change: Start sets it true, and Change and CardAllChangeSmall clear it, so that
    /// tween plays at most once after Start.
    /// </summary>
    public bool is_bofang;
    #endregion
    #region 美术资源
    /// <summary>
    /// Prop sprites indexed by prop type 0, 1 and 2, so at least three entries are needed.
    /// </summary>
    public Sprite[] DJCard;
    /// <summary>
    /// The other card in a merge: MovUp points it at the card below, and DestoryCard may swap it to
    /// point back at this card.
    /// </summary>
    public Transform needDestory;
    public Transform NeedBF;
    #endregion

    #region  属性
    /// <summary>
    /// Transition table: only the listed from→to pairs do anything, and any other assignment,
    /// including the current state, leaves mState unchanged. Most branches store the new state
    /// before running the handler so DealWhitRay sees it; None→Idle runs NoneToDeal first.
    /// </summary>
    public CardState MState
    {
        get
        {
            return mState;
        }
        set
        {
            if (mState != value)
            {
                switch (mState)
                {
                    case CardState.None:
                        switch (value)
                        {
                            case CardState.Idle:
                                NoneToDeal();
                                mState = value;
                                break;
                            case CardState.New:
                                mState = value;
                                SetNumAndColor();
                                break;
                        }
                        break;
                    case CardState.New:
                        switch (value)
                        {
                            case CardState.MoveAble:
                                mState = value;
                                NewToMove();
                                break;
                        }
                        break;
                    case CardState.MoveAble:
                        switch (value)
                        {
                            case CardState.Idle:
                                mState = value;
                                MoveToIdle();
                                break;
                            case CardState.Delete:
                                mState = value;
                                // Detaching first removes the card from its old parent's
                                // childCount immediately, because Destroy only takes effect at the
                                // end of the frame.
                                transform.parent = null;
                                UnityEngine.Object.Destroy(transform.gameObject);
                                break;
                            case CardState.New:
                                mState = value;
                                MoveToNew();
                                break;
                        }
                        break;
                    case CardState.Idle:
                        switch (value)
                        {
                            case CardState.MoveAble:
                                mState = value;
                                IdleToMovAble();
                                break;
                            case CardState.Delete:
                                mState = value;
                                // DestroyImmediate removes the object at once, so sibling counts
                                // read right after this already exclude it.
                                UnityEngine.Object.DestroyImmediate(transform.gameObject);
                                break;
                        }
                        break;
                }
            }
        }

    }





    public void NoneToDeal()
    {
        // Shows the card under a fresh name from CardManager and paints Num. The color is looked
        // up by card.Num, so GameInf.num_color needs an entry for every value a card can hold.
        transform.gameObject.SetActive(true);
        transform.name = CardManager.instance.GetName();
        transform.Find("Text").GetComponent<TextMeshProUGUI>().text = card.Num.ToString();
        transform.GetComponent<Image>().color = GameInf.num_color[card.Num];
    }

    public void IdleToMovAble()
    {
        // Idle→MoveAble only attaches ReEventTrigger; raycast settings stay as they were.
        transform.gameObject.AddComponent<ReEventTrigger>();
    }

    public void MoveToNew()
    {
        // Leaving MoveAble for New drops the trigger, and because mState is already New,
        // DealWhitRay turns raycasts back on.
        Destroy(transform.gameObject.GetComponent<ReEventTrigger>());
        DealWhitRay();
    }

    public void NewToMove()
    {
        transform.gameObject.AddComponent<ReEventTrigger>();
    }

    public void MoveToIdle()
    {
        // Runs after mState became Idle. A card whose parent is not named Cards joins fatherjd's
        // Group, the line frame is updated, a new card is requested, the trigger is removed and
        // the first AudioSource plays. The undo button image is then set and raycasts are
        // re-enabled.
        if (transform.parent.name != "Cards")
        {
            fatherjd.GetComponent<Group>().Add(transform);//加进卡片组
            // Reads the old parent's second-to-last child, so it must stay before the reparent on
            // the next line.
            transform.GetComponentInParent<LineManager>().ChangePaiKuang_Exit(transform.parent.GetChild(transform.parent.childCount - 2));
            transform.parent = fatherjd;//移动到卡片组
            NewCardLineManager.instance.CreatNewCard();
            // DestroyImmediate removes the trigger within this call rather than at the end of the
            // frame.
            DestroyImmediate(transform.GetComponent<ReEventTrigger>());
            transform.GetComponents<AudioSource>()[0].Play();
            // TouMing is shifted down by one Group.space unless fatherjd ends up with exactly two
            // children. DealTouMingPosition and Rotate_DestoryMyself shift it back up.
            if (fatherjd.childCount != 2)
            {
                Transform touMing = fatherjd.parent.Find("TouMing");

                touMing.position = touMing.position - new Vector3(0, transform.GetComponentInParent<Group>().space, 0);
            }
        }
        #region 撤销
        // Undo button image: 0 when GetCheXiaoNum is 0 or less, 1 when undos remain and CanHeCard
        // is true, and 2 when undos remain but CanHeCard is false.
        if (GetComponentInParent<UI_Game>().GetCheXiaoNum <= 0)
        {
            GetComponentInParent<UI_Game>().CheXiaoImageDeal(0);//撤销按钮为回退奖励次数已尽的sprite
        }
        else if (GetComponentInParent<UI_Game>().GetCheXiaoNum > 0)
        {
            if (GetComponentInParent<LineManager>().CanHeCard())
            {
                GetComponentInParent<UI_Game>().CheXiaoImageDeal(1);
            }
            else if (!GetComponentInParent<LineManager>().CanHeCard() && GetComponentInParent<UI_Game>().GetCheXiaoNum > 0)
            {
                GetComponentInParent<UI_Game>().CheXiaoImageDeal(2);
            }
        }
        else
        {
            GetComponentInParent<UI_Game>().NoAdFillIn();
        }
        #endregion
        // mState is Idle here, so raycasts are turned on.
        DealWhitRay();
    }

    public void DealWhitRay()
    {
        // Raycasts are off only in MoveAble; every other state turns them on.
        if (mState == CardState.MoveAble)
        {
            transform.GetComponent<Graphic>().raycastTarget = false;
        }
        else
        {
            transform.GetComponent<Graphic>().raycastTarget = true;
        }
    }

    public void SetNumAndColor()
    {
        // Prepares a New card: it sits at sibling index 1, gets a name and a size from
        // UI_Game.CardSize, and takes its number from CardManager.GetAppearNum. ChangeCard is
        // hooked before Num is assigned, so any change notification from that assignment repaints
        // the card and rolls for a prop.
        transform.gameObject.SetActive(true);
        transform.SetSiblingIndex(1);
        int _num = CardManager.instance.GetAppearNum();
        transform.name = CardManager.instance.GetName();
        SetSize();
        card.CardChangCalback = ChangeCard;
        card.Num = _num;

    }

    #endregion
    /// <summary>
    /// 卡片移动绑定
    /// </summary>
    public BasicTween TweenPos
    {
        get
        {
            // Tween accessors index GetComponents<BasicTween>() by position (0 move, 1 scale, 2
            // merge-count scale, 3 rotation, 4 shrink). The prefab therefore needs at least five
            // BasicTween components in exactly this order.
            return GetComponents<BasicTween>()[0];
        }
    }
    /// <summary>
    /// 卡片变大变小绑定
    /// </summary>
    public BasicTween TweenScale
    {
        get
        {
            return GetComponents<BasicTween>()[1];
        }
    }
    /// <summary>
    /// 变小绑定
    /// </summary>
    public BasicTween TweenScaleOver
    {
        get
        {
            return GetComponents<BasicTween>()[4];
        }
    }
    /// <summary>
    ///  合牌个数图片变大
    /// </summary>
    public BasicTween TweenScaleCD
    {
        get
        {
            return GetComponents<BasicTween>()[2];
        }
    }
    /// <summary>
    /// 卡片旋转绑定
    /// </summary>
    public BasicTween TweenRoaction
    {
        get
        {
            return GetComponents<BasicTween>()[3];
        }
    }
    // Use this for initialization

    void Start()
    {
        // Arms the one-shot TweenScaleCD used by Change.
        is_bofang = true;

    }

    void Awake()
    {
        tools = -1;
    }

    public void SetCardData(Card newCard)
    {
        carData = newCard;
        // Only Change is hooked here, so changes to carData never repaint the text or color.
        carData.CardChangCalback = Change;
    }
    /// <summary>
    /// 当32卡片与237卡片合并同时出现的时候调用
    /// </summary>
    public void DestoryMys()
    {
        // Completion callback of the MaxNumDeal flight. Maxnumparent must be read to clear its
        // is_hepaiing before it is nulled, and the Delete assignment acts only if the card is Idle
        // or MoveAble.
        GetComponentInParent<UI_Game>().VideoEffect();
        PokesTool.Maxnumparent.GetComponent<LineManager>().is_hepaiing = false;
        PokesTool.Maxnumparent = null;
        MState = CardState.Delete;
    }
    public void Change()
    {
        if (is_bofang)
        {
            TweenScaleCD.Play();
            is_bofang = false;
        }
    }

    public void SetSize()
    {
        // Size comes from the nearest UI_Game ancestor, so this must run while the card is under
        // it.
        GetComponent<RectTransform>().sizeDelta = GetComponentInParent<UI_Game>().CardSize;
    }

    public void MaxNumDeal()
    {
        // Called on a card whose text reached GameInf.Maxnum. The LineManager call comes before
        // the reparent to UI_Game, because after it no LineManager ancestor is found. The card
        // then shrinks and flies to UI_Game's position while spinning 360 degrees about Y, both
        // over one second, and DestoryMys runs when the move ends.
        transform.GetComponentInParent<LineManager>().Force_DestoryMupX123();
        transform.parent = GetComponentInParent<UI_Game>().transform;
        TweenScaleOver.Play();
        TweenPos.from = transform.position;
        TweenPos.to = GetComponentInParent<UI_Game>().transform.position;
        TweenPos.OnFinshed = DestoryMys;
        Debug.Log(TweenPos.from + " ---- " + TweenPos.to);
        TweenPos.timeLength = 1f;
        TweenPos.Play();
        TweenRoaction.to = new Vector3(0, 360, 0);
        TweenRoaction.timeLength = 1;
        TweenRoaction.Play();
    }
    public void CardHighSmall()
    {
        TweenScaleCD.Play();
    }
    public void MovUp(Transform daoshuDiEr_card)
    {
        // Works on the line's last two children: it targets the second-to-last, marks the
        // grandparent LineManager busy with is_hepaiing, and tweens from the last child's position
        // to the target's position before DestoryCard.
        needDestory = daoshuDiEr_card;
        transform.parent.parent.GetComponent<LineManager>().is_hepaiing = true;
        TweenPos.from = transform.parent.GetChild(transform.parent.childCount - 1).position;
        TweenPos.to = transform.parent.GetChild(transform.parent.childCount - 2).position;
        TweenPos.OnFinshed = DestoryCard;
        TweenPos.Play();

    }

    public void DestoryCard()
    {
        // The second AudioSource plays on merge. When this card is a prop and the target is
        // normal, the roles swap: the target's DestoryCard runs with needDestory pointing back
        // here, so the normal card keeps its place and doubles.
        transform.GetComponents<AudioSource>()[1].Play();
        if (card.GetPropNum != -1 && needDestory.GetComponent<CardUI>().card.GetPropNum == -1)
        {
            needDestory.GetComponent<CardUI>().needDestory = transform;
            needDestory.GetComponent<CardUI>().DestoryCard();
        }
        else
        {
            // The color is captured before Changenum_Color, so ChangeMupX123 gets the pre-merge
            // color even if the Num change repaints the image.
            Color _co = transform.GetComponent<Image>().color;
            // A type-1 target (Card_ZD) is not consumed: it gets a fresh Card_ZD and only its
            // HePaiOver runs. For example, with two 8s this card becomes 16, ChangeSorce(16) runs,
            // the target is deleted and 16 is compared to GameInf.Maxnum.
            if (needDestory.GetComponent<CardUI>().card.GetPropNum != 1)
            {
                needDestory.GetComponent<CardUI>().HeBinOver_Event();
                if (needDestory.GetComponent<CardUI>().card.GetPropNum != -1)
                {
                    PokesTool.is_haveProCard = false;
                }
                Changenum_Color();
                ChangeMupX123(_co);
                GetComponentInParent<UI_Game>().ChangeSorce(card.Num);
                needDestory.GetComponent<CardUI>().MState = CardState.Delete;

                Panduan_IsMaxNum(transform.Find("Text").GetComponent<TextMeshProUGUI>());
            }
            else
            {
                needDestory.GetComponent<CardUI>().daoju = new Card_ZD();
                needDestory.GetComponent<CardUI>().HeBinOver_Event();

            }DealTouMingPosition();
        }
    }

    public void DealTouMingPosition()
    {
        try
        {
            // Shifts TouMing up by one Group.space. After MaxNumDeal has reparented this card to
            // UI_Game, no LineManager is found and the lookup throws NullReferenceException. The
            // catch then uses PokesTool.Maxnumparent, which Panduan_IsMaxNum sets just before that
            // reparent.
            Transform touMing = transform.GetComponentInParent<LineManager>().transform.Find("TouMing");

            touMing.position = touMing.position + new Vector3(0, GetComponentInParent<Group>().space, 0);
        }
        catch (NullReferenceException e)
        {
            Debug.Log(PokesTool.Maxnumparent.name);
            Transform touMing = PokesTool.Maxnumparent.GetComponent<LineManager>().transform.Find("TouMing");
            touMing.position = touMing.position + new Vector3(0, PokesTool.Maxnumparent.GetComponentInChildren<Group>().space, 0);
        }

    }

    #region  合牌调用方法
    /// <summary>
    /// 判断是否和GameInf.Maxnum一样
    /// </summary>
    public void Panduan_IsMaxNum(TextMeshProUGUI _now)
    {
        // Compares the displayed text, not card.Num, with GameInf.Maxnum, so it relies on the text
        // having been refreshed after the doubling in DestoryCard.
        if (_now.text == GameInf.Maxnum.ToString())
        {
            GetComponentInParent<LineManager>().is_hepaiing = true;
            transform.GetComponentInParent<UI_Game>().ChangeMuilple();
            Transform _trans = _now.transform.parent;
            // Stored before MaxNumDeal moves the card away from this LineManager; DestoryMys and
            // DealTouMingPosition read it afterwards.
            PokesTool.Maxnumparent = transform.GetComponentInParent<LineManager>().transform;
            _trans.GetComponent<CardUI>().MaxNumDeal();
            AndroidSDK.Instance.CAll_ShowInterstitialAd(null);
        }
        else
        {
            // Otherwise the parent's last card scales, and when that tween ends Next_hepai calls
            // LineManager.Begin_Hepai.
            CardAllChangeSmall(Next_hepai);
        }
    }

    public void Next_hepai()
    {
        GetComponentInParent<LineManager>().Begin_Hepai(); //计时框回归初始
    }

    public void ChangeMupX123(Color co)
    {
        // The current chain count is passed before both the line's and PokesTool's counters are
        // incremented, so the first merge in a chain passes 0.
        LineManager li = GetComponentInParent<LineManager>();
        GetComponentInParent<UI_Game>().PlayMu_MoveUp(transform, li.GetContine_Destory, co);
        li.GetContine_Destory++;
        PokesTool.ContineDestory++;

    }
    public void HeBinCard_ReadyEvent(Transform zuihoucard, Transform daoshudierCard)//适用于当首卡与合并卡同时变道具卡的时候，将首卡的预制物调用的方法给这个parp调用
    {
        // Both merge hooks do nothing for a normal card, whose daoju is null.
        if (daoju != null)
        {
            daoju.HePaiZhiQian(zuihoucard, daoshudierCard);
        }
    }
    public void HeBinOver_Event()//主要给第二张卡的parp子物体使用
    {
        if (daoju != null)
        {
            daoju.HePaiOver(transform);
            // Clears the one-prop-at-a-time flag so SetDJ may roll a new prop.
            PokesTool.is_haveProCard = false;
        }
    }
    /// <summary>
    /// 颜色提至前面来了，当卡片消除的时候换图片
    /// </summary>
    public void Changenum_Color()
    {
        // Example: Num 4 becomes 8. The callback is re-hooked first so that any notification from
        // the doubling repaints through ChangeCard.
        card.CardChangCalback = ChangeCard;
        card.Num = card.Num * 2;

    }
    #endregion

    /// <summary>
    /// 道具卡的设置
    /// </summary>
    public IInterfaceCard SetDJ()
    {
        // A prop is rolled only for a card under NewCards, past level 1, when Is_CreateProCard
        // allows it and no other prop exists. Random.Range(0, 100) yields 0–99, so with
        // DJApperaPro 0.2 the values 0–19 pass, a 20% chance.
        if (transform.parent.name == "NewCards" && GameSave.Instance().GetLevel > 1 && PokesTool.Is_CreateProCard(GetComponentInParent<UI_Game>().transform.Find("SetCards")) && !PokesTool.is_haveProCard)
        {
            int _random = UnityEngine.Random.Range(0, 100);
            if (_random < 100 * GameDefind.DJApperaPro)
            {
                // Set before the type is chosen; the default branch below clears it again when no
                // type results.
                PokesTool.is_haveProCard = true;
                int _tools = -1;//状态
                switch (GameSave.Instance().GetLevel)
                {
                    case 1:
                        break;
                    case 2:
                        // Level 2 only ever gives type 2, and only when GetCheXiaoNum is below 1.
                        if (GetComponentInParent<UI_Game>().GetCheXiaoNum < 1)
                        {
                            _tools = 2;
                        }
                        break;
                    case 3:
                        if (GetComponentInParent<UI_Game>().GetCheXiaoNum > 0)
                        {
                            _tools = 0;
                        }
                        else
                        {
                            // Random.Range with int bounds excludes the max, so this draws 0–2 and
                            // rerolls 1, leaving 0 or 2.
                            _tools = UnityEngine.Random.Range(0, 3);
                            while (_tools == 1)
                            {
                                _tools = UnityEngine.Random.Range(0, 3);
                            }
                            if (_tools == 1)
                            {
                                _tools = 0;
                            }
                        }
                        break;
                    default:
                        // From level 4 up: type 0 or 1 while undos remain, otherwise 0, 1 or 2.
                        if (GetComponentInParent<UI_Game>().GetCheXiaoNum > 0)
                        {
                            _tools = UnityEngine.Random.Range(0, 2);
                        }
                        else
                        {
                            _tools = UnityEngine.Random.Range(0, 3);
                        }
                        break;
                }
                Image card_image = transform.GetComponent<Image>();
                TextMeshProUGUI card_Text = transform.Find("Text").GetComponent<TextMeshProUGUI>();
                switch (_tools)
                {
                    case 0:
                        card.GetPropNum = 0;
                        card_image.sprite = DJCard[0];
                        // Only type 0 hides the number; types 1 and 2 keep it visible on the white
                        // sprite.
                        card_Text.enabled = false;
                        card_image.color = Color.white;
                        return new Card_WNP();
                    case 1:
                        card.GetPropNum = 1;
                        card_image.sprite = DJCard[1];
                        card_image.color = Color.white;
                        return new Card_ZD();
                    case 2:
                        card.GetPropNum = 2;
                        card_image.sprite = DJCard[2];
                        card_image.color = Color.white;
                        return new Card_CX();
                    default:
                        // _tools is still -1 here, for example at level 2 with undos left. The
                        // card stays normal and the flag is cleared.
                        card.GetPropNum = -1;
                        PokesTool.is_haveProCard = false;
                        break;

                }
            }
            return null;
        }
        return null;
    }



    /// <summary>
    /// 奖励道具替换普通卡片
    /// </summary>
    public void ChangeToProCard()
    {
        Image card_image = transform.GetComponent<Image>();
        TextMeshProUGUI card_Text = transform.Find("Text").GetComponent<TextMeshProUGUI>();
        // Unlike SetDJ, this always makes a prop and stores it straight into daoju, and it neither
        // checks nor sets is_haveProCard. With undos left it picks type 0 or 1, otherwise 0–2.
        if (GetComponentInParent<UI_Game>().GetCheXiaoNum > 0)//奖励道具制作
        {

            switch (UnityEngine.Random.Range(0, 2))
            {
                case 0:
                    card.GetPropNum = 0;
                    card_image.sprite = DJCard[0];
                    daoju = new Card_WNP();
                    card_Text.enabled = false;
                    card_image.color = Color.white;
                    break;
                case 1:
                    card.GetPropNum = 1;
                    card_image.sprite = DJCard[1];
                    daoju = new Card_ZD();
                    card_image.color = Color.white;
                    card_Text.text = card.Num.ToString();
                    break;
            }
        }
        else
        {
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    card.GetPropNum = 0;
                    card_image.sprite = DJCard[0];
                    card_Text.enabled = false;
                    daoju = new Card_WNP();
                    card_image.color = Color.white;
                    break;
                case 1:
                    card.GetPropNum = 1;
                    card_image.sprite = DJCard[1];
                    card_image.color = Color.white;
                    daoju = new Card_ZD();
                    card_Text.text = card.Num.ToString();
                    break;
                case 2:
                    card.GetPropNum = 2;
                    card_image.sprite = DJCard[2];
                    card_image.color = Color.white;
                    daoju = new Card_CX();
                    card_Text.text = card.Num.ToString();
                    break;
            }
        }
    }

    public void CardAllChangeSmall(Action ac)
    {
        // Plays TweenScale on the parent's last child, not necessarily this card, and runs ac when
        // it ends. This card's is_bofang is cleared, so Change will not replay its tween.
        Transform _trans = transform.parent.GetChild(transform.parent.childCount - 1);
        is_bofang = false;
        _trans.GetComponent<CardUI>().TweenScale.OnFinshed = ac;
        _trans.GetComponent<CardUI>().TweenScale.Play();
    }

    public void Rotate_DestoryMyself()
    {
        // Removes cards from the end of the parent one at a time. Each adds card.Num × GetMuilple
        // × ExperienceMup to the score (e.g. 16 × 2 × 10 = 320), plays the effect and rotates,
        // then DestoryMySelf continues with the card below. With one child or none, the line is
        // only marked idle.
        if (transform.parent.childCount > 1)
        {
            transform.GetComponentInParent<UI_Game>().GetNow_Sorce += card.Num * GameSave.Instance().GetMuilple * GameDefind.ExperienceMup;
            // TouMing moves up only while more than three children remain.
            if (transform.parent.childCount > 3)
            {
                Transform touMing = transform.parent.parent.Find("TouMing");

                touMing.position = touMing.position + new Vector3(0, transform.GetComponentInParent<Group>().space, 0);
            }
            transform.GetComponentInParent<LineManager>().VideoEffect(transform);
            TweenRoaction.OnFinshed = DestoryMySelf;
            TweenRoaction.Play();
        }
        else
        {
            transform.GetComponentInParent<LineManager>().is_hepaiing = false;
        }
    }
    private void DestoryMySelf()
    {
        if (transform.parent.childCount > 1)
        {
            // When this card's rotation ends, the card that triggered it has already been
            // destroyed. This card is therefore last, and childCount - 2 is the one beneath it.
            Transform rear = transform.parent.GetChild(transform.parent.childCount - 2);

            // The walk stops at the child named BG, which clears is_hepaiing.
            if (rear.name != "BG")
            {
                GetComponentInParent<LineManager>().is_hepaiing = true;
                rear.GetComponent<CardUI>().Rotate_DestoryMyself();
            }
            else
            {
                GetComponentInParent<LineManager>().is_hepaiing = false;
            }
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        else
        {
            transform.GetComponentInParent<LineManager>().is_hepaiing = false;
        }
    }
    #region 设置父物体地址
    /// <summary>
    /// 设置父物体地址
    /// </summary>
    public void ChangeFatherTran(Transform father)
    {
        // fatherjd is stored before MState is set, because the MoveAble→Idle handler reads it. The
        // name is added to CheXiaoUse even if the state change is ignored.
        fatherjd = father;
        PokesTool.CheXiaoUse.Add(transform.name);
        MState = CardState.Idle;//闲置状态
    }
    #endregion
    /// <summary>
    /// 当num和颜色发生变化时
    /// </summary>
    public void ChangeCard()
    {
        SetPoint();
        // Each change re-rolls a prop through SetDJ and replaces daoju with the result, null
        // included. IS_TanTishi runs only when a prop is created.
        daoju = SetDJ();
        if (daoju != null)
        {
            GetComponentInParent<UI_Game>().IS_TanTishi(card);
        }
    }
    //设置卡牌数值
    public void SetPoint()
    {
        transform.Find("Text").GetComponent<TextMeshProUGUI>().text = card.Num + string.Empty;
        // Prop cards keep their white color; only normal cards (GetPropNum -1) are recolored.
        if (card.GetPropNum == -1)
        {
            transform.GetComponent<Image>().color = GameInf.num_color[card.Num];
        }
    }


    /// <summary>
    /// 判断是否符合合卡条件
    /// </summary>
    public bool Can_HePai(Transform previousCard)
    {

        // Type 0 props match anything; otherwise the numbers must be equal, e.g. 8 onto 8 is true
        // and 8 onto 16 is false. Only this card's prop type is checked, not previousCard's.
        if (card.GetPropNum == 0)
        {
            return true;
        }
        if (card.Num == previousCard.GetComponent<CardUI>().card.Num)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
