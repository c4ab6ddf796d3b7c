/*
 * Runs one column of stacked cards: its Cards child holds a BG placeholder and the cards above it,
 * with the topmost card as the last child. Begin_Hepai compares the top two cards and asks CardUI
 * to merge them when Can_HePai allows. When no merge is possible, it ends the merge chain by
 * resetting the combo counters and asking UI_Game whether the game is over. DestoryLine removes
 * the top card with an effect, and CalculateSize fits card and column size to the parent.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LineManager : MonoBehaviour
{
    public bool is_havedhepai;
    public bool is_hepaiing;//是否正在和牌
    //0是白色,1是灰色,2是紫色
    public Sprite[] PaiKuang;
    /// <summary>
    /// Combo count within one merge chain; Start and each chain end reset it to 1.
    /// </summary>
    private int Contine_Destory;
    public int GetContine_Destory
    {
        set
        {
            if (Contine_Destory != value)
            {
                Contine_Destory = value;
            }
        }
        get
        {
            return Contine_Destory;
        }
    }
    public Vector3 TouMingKuangLoc;

    public bool CanHeCard()//用于鼠标拖拽时判断是否能合牌
    {
        Transform Cards = this.transform.Find("Cards");
        // Three children means BG plus at least two cards. Only the displayed texts of the top two
        // are compared, so equal labels count as mergeable.
        if (Cards.childCount >= 3)
        {
            if (Cards.GetChild(Cards.childCount - 1).Find("Text").GetComponent<TextMeshProUGUI>().text == Cards.GetChild(Cards.childCount - 2).Find("Text").GetComponent<TextMeshProUGUI>().text)
            {
                return true;
            }
        }

        return false;
    }
    // Start is called before the first frame update
    void Start()
    {
        is_firstBFEfect = true;
        is_havedhepai = false;
        is_hepaiing = false;
        Contine_Destory = 1;
        TouMingKuangLoc = this.transform.Find("TouMing").position;

    }

    // Update is called once per frame
    void Update()
    {

    }

    //DeBug时使用
    public void Awake()
    {
        this.transform.Find("Cards").GetChild(0).gameObject.SetActive(true);
    }
    public Transform zuihou_card;
    public Transform daoshuDiEr_card;

    public void Begin_Hepai()
    {

        // EachLineLastCard is refreshed and leftover newMup frames are removed before any merge
        // decision.
        this.GetComponentInParent<TopLineManager>().DealWithEachLineLastOneCard();
        Force_DestoryMupX123();
        // 存放两个要合并的卡片
        Transform Cards = this.transform.Find("Cards");
        if (Cards.childCount >= 2)
        {
            zuihou_card = Cards.GetChild(Cards.childCount - 1);
            daoshuDiEr_card = Cards.GetChild(Cards.childCount - 2);
        }
        // Any exception in this block is swallowed. That includes the one raised when zuihou_card
        // and daoshuDiEr_card are still unset, because the column has never held two children;
        // otherwise they keep the previous call's cards.
        try
        {
            // A BG in the top pair means the column holds at most one card, so no merge is
            // possible.
            if (zuihou_card.name != "BG" && daoshuDiEr_card.name != "BG")
            {
                if (zuihou_card.GetComponent<CardUI>().Can_HePai(daoshuDiEr_card))
                {
                    zuihou_card.GetComponent<CardUI>().MovUp(daoshuDiEr_card);
                }
                else
                {
                    //只有两个可以合，
                    if (!is_hepaiing)
                    {
                        zuihou_card.GetComponent<CardUI>().CardHighSmall();
                    }
                    is_hepaiing = false;
                    Contine_Destory = 1;
                    PokesTool.ContineDestory = 0;
                    this.GetComponentInParent<UI_Game>().PanDuan_IsGameOver();
                }
            }
            else
            {

                if (Cards.childCount >= 2)
                {
                    if (!is_hepaiing)
                    {
                        zuihou_card.GetComponent<CardUI>().CardHighSmall();
                    }
                    is_hepaiing = false;
                    Contine_Destory = 1;
                    PokesTool.ContineDestory = 0;
                    this.GetComponentInParent<UI_Game>().PanDuan_IsGameOver();
                }
            }
        }
        catch (System.Exception)
        {
        }

    }
    //改换鼠标进入或离开时改变牌框
    public void ChangePaiKuang_Enter(Transform card)
    {
        if (PokesTool.MoveCard != null)
        {
            // Acts only while a card is being dragged: the empty slot shows the Hei frame, and a
            // card shows the Zi frame.
            if (card.name == "BG")
            {
                card.Find("Kuang_Bai").gameObject.SetActive(false);
                card.Find("Kuang_Hei").gameObject.SetActive(true);
            }
            else
            {
                card.Find("Kuang_Bai").gameObject.SetActive(false);
                card.Find("Kuang_Zi").gameObject.SetActive(true);
            }
        }

    }
    public void DestoryLine()
    {
        Transform Cards = this.transform.Find("Cards");
        // More than one child means at least one card sits above BG; otherwise the drop failed and
        // the chain flag clears.
        if (Cards.childCount > 1)
        {
            VideoEffect(Cards);
            Transform zuihouMianCard = Cards.GetChild(Cards.childCount - 1);
            zuihouMianCard.GetComponent<CardUI>().Rotate_DestoryMyself();
            Transform TouMing = this.transform.Find("TouMing");
            TouMing.position = TouMing.position - new Vector3(0, this.transform.GetComponentInChildren<Group>().space, 0);
        }
        else//一张牌都没有清除掉，投放失败
        {
            is_hepaiing = false;
        }
        PokesTool.is_haveProCard = false;

    }
    private bool is_firstBFEfect;
    public void VideoEffect(Transform cards)
    {
        // The first destruction in this column's lifetime uses the bomb effect and later ones the
        // card-destroy effect, both loaded from Resources.
        if (is_firstBFEfect)
        {
            GameObject effect = Resources.Load<GameObject>("Effect/Effect_Bomb01");
            GameObject effect2 = Instantiate<GameObject>(effect, transform);
            effect2.transform.position = cards.GetChild(cards.childCount - 1).position;
            effect2.SetActive(true);
            is_firstBFEfect = false;
        }
        else
        {
            GameObject effect = Resources.Load<GameObject>("Effect/Effect_CardDestroy");
            GameObject effect2 = Instantiate<GameObject>(effect, transform);
            effect2.transform.position = cards.GetChild(cards.childCount - 1).position;
            effect2.SetActive(true);
        }
    }

    //删除掉框
    public void Force_DestoryMupX123()
    {
        // Only direct children named newMup are removed. Destroy takes effect at frame end, so
        // they still count as children for the rest of this frame.
        List<Transform> deletemup = new List<Transform>();
        for (int j = 0; j < this.transform.childCount; j++)
        {
            if (this.transform.GetChild(j).name == "newMup")
            {
                deletemup.Add(this.transform.GetChild(j));
            }
        }
        for (int j = 0; j < deletemup.Count; j++)
        {
            Destroy(deletemup[j].gameObject);
        }
    }
    //改换鼠标进入或离开时改变牌框
    public void ChangePaiKuang_Exit(Transform card)
    {
        if (PokesTool.MoveCard != null)
        {
            // Both branches restore the white frame, so every card and BG needs all three frame
            // children.
            if (card.name == "BG")
            {
                card.Find("Kuang_Bai").gameObject.SetActive(true);
                card.Find("Kuang_Hei").gameObject.SetActive(false);
                card.Find("Kuang_Zi").gameObject.SetActive(false);
            }
            else
            {
                card.Find("Kuang_Bai").gameObject.SetActive(true);
                card.Find("Kuang_Hei").gameObject.SetActive(false);
                card.Find("Kuang_Zi").gameObject.SetActive(false);
            }
        }

    }
    public void CalculateSize()
    {
        float ratio = 0.704f;

        float height,
              width, cardHeight;

        #region Line size

        Transform fatherSizetran = this.transform.parent;
        width = fatherSizetran.GetComponent<RectTransform>().rect.width / GameInf.MAXLine * GameInf.Card_Size;
        cardHeight = width / ratio;

        height = cardHeight * (0.33f);

        #endregion

        #region Card height


        // Height needed for a full column. Example: a parent width of 1000, MAXLine 5 and
        // Card_Size 0.9 give a width of 180, a cardHeight of about 255.7 and a step of about 84.4;
        // with MAXCardInLine 9 the column needs about 931.
        float totalHeight = cardHeight + height * (GameInf.MAXCardInLine - 1);

        Transform xuxian = this.GetComponentInParent<TopLineManager>().transform.Find("xuxian");
        float fatherHeight = fatherSizetran.GetComponent<RectTransform>().rect.height - xuxian.GetComponent<RectTransform>().rect.height;

        // With spare height the step stretches to fill it while the card keeps its size.
        if (fatherHeight > totalHeight)
        {
            height = (fatherHeight - cardHeight) / (GameInf.MAXCardInLine - 1f);

        }
        else if (fatherHeight < totalHeight)
        {
            // Too little height shrinks the card so the column fits exactly. With 800 available
            // and 9 cards, cardHeight is 800/3.64, about 219.8, with a width of about 154.7 and a
            // step of about 72.5.
            cardHeight = fatherHeight / ((GameInf.MAXCardInLine - 1f) * 0.33f + 1);
            width = cardHeight * ratio;
            height = cardHeight * (0.33f);
        }

        #endregion
        this.transform.Find("Cards/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(width, cardHeight);
        this.GetComponentInChildren<Group>(true).space = height;

        this.GetComponent<RectTransform>().sizeDelta = new Vector2(width, fatherHeight);
    }
}
