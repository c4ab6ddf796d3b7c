/*
 * Keeps the pool of upcoming cards filled and animated. CreatNewCard clones cardTemplet until the
 * child count minus one reaches GameInf.appearCardnum and marks the last child as movable. It then
 * starts a 0.3-second slide that Update plays, recording the last card's position in
 * CardManager.lastcard_loc.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class NewCardLineManager : MonoBehaviour
{
    public GameObject cardTemplet;

    private int index;

    //卡片顺序,可根据最后一张卡片的顺序对其余卡片进行重排
    public float offset;
    public int index_1;

    public float repositionTime = 0;


    #region Unity API
    /// <summary>
    /// 场景中唯一的排列组合管理对象
    /// </summary>
    public static NewCardLineManager instance;

    public NewCardLineManager()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        instance = this;

        cardTemplet.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (repositionTime > 0)
        {
            repositionTime -= Time.deltaTime;
            repositionTime = Mathf.Max(repositionTime, 0);


            #region 卡片动画
            //计算出偏移的开始点，即左边靠近边缘的长度
            float movPos = GetComponentInParent<UI_Game>().CardSize.x / 2 - transform.GetComponent<RectTransform>().rect.size.x / 1.5f;
            //偏移值
            Vector3 pos = transform.position + Vector3.right * movPos;
            //每张卡片没有偏移时使用？
            offset = (transform.GetComponent<RectTransform>().rect.size.x - GetComponentInParent<UI_Game>().CardSize.x) / (transform.childCount - 1);
            //求得需要偏移的长度
            offset = Mathf.Min(offset * 1.4f, GetComponentInParent<UI_Game>().CardSize.x / 2 * 1.4f);
            // Each card from child 1 onward slides from slot max(i-2,0) to slot i-1 as
            // repositionTime falls from 0.3 to 0, a shift of one offset. The offset is capped at
            // 0.7 of a card width.
            for (int i = 1; i < transform.childCount; i++)
            {
                int index = i - 2;
                index = Mathf.Max(index, 0);
                transform.GetChild(i).position = Vector3.Lerp(pos + Vector3.right * offset * (i - 1), pos + Vector3.right * offset * index, repositionTime / 0.3f);
                //得到需要出现的卡片的位置坐标
                if (i == transform.childCount - 1)
                {
                    CardManager.instance.lastcard_loc = transform.GetChild(i).position;
                }
            }


            #endregion
        }
    }
    #endregion
    //销毁第二张牌，即将塞入牌池的牌
    public void DestoryDaoShuDiErCardJB()
    {
        Transform daoshuDiErCard = this.transform.GetChild(this.transform.childCount - 2);
        Destroy(daoshuDiErCard.gameObject);
        // Destroy is deferred to frame end, so this call still sees the old count. When the card
        // really leaves, OnTransformChildrenChanged runs CreatNewCard again.
        CreatNewCard();

    }

    private void OnTransformChildrenChanged()
    {
        CreatNewCard();
    }
    //使用时改变状态 每次有一张卡片消失时进行调用;进行数据更新时不适合用到这里
    public void DealWithState()
    {
        //得到孩子的数量，留出最后一张牌
        int cardCount = transform.childCount;
        for (int i = 0; i < cardCount; i++)
        {
            if (i == cardCount - 1)
            {
                transform.GetChild(i).GetComponent<CardUI>().MState = CardState.MoveAble;
            }
            else
            {
                transform.GetChild(i).GetComponent<CardUI>().MState = CardState.New;
            }

        }
    }
    /// <summary>
    /// Cloning fires OnTransformChildrenChanged, which re-enters CreatNewCard; this flag stops the
    /// nested call from cloning again.
    /// </summary>
    bool isCreating;
    //创建出卡片始终保证牌池里有两张牌
    public void CreatNewCard()
    {
        //主要是为了确保每次游戏打开都有newcard  一直如果卡片消失就进行设置卡片状态
        #region
        //先进行进行创建卡片
        if (!isCreating && GameInf.appearCardnum + 1 > transform.childCount - 1)
        {
            isCreating = true;
            // With appearCardnum 2 and one child, two clones are made, ending at three children.
            // At an exact fill no clone is made, but the slide still restarts.
            while (GameInf.appearCardnum > transform.childCount - 1)
            {
                // Clones take the current card size from UI_Game.
                cardTemplet.GetComponent<RectTransform>().sizeDelta = GetComponentInParent<UI_Game>().CardSize;
                GameObject card = Instantiate(cardTemplet, transform);
                card.SetActive(true);
                card.GetComponent<CardUI>().MState = CardState.New;

            }
            GiveLastCardJb();
            //设置index,包括创建出的牌
            repositionTime = 0.3f;

            isCreating = false;
        }
        #endregion
        DealWithState();
    }
    public void GiveLastCardJb()
    {
        transform.GetChild(transform.childCount - 1).GetComponent<CardUI>().MState = CardState.MoveAble;
    }

}
