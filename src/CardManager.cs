/*
 * Chooses the value of each new card and switches a harder mode on and off by play time.
 * GetAppearNum copies Card_num and removes notoutcard while Is_OpenKenRen reports the harder mode.
 * It then draws against the cumulative bands in Card_pro and reshapes them after each draw, so the
 * value just drawn grows less likely next time. FiveLineOutCardDeal sets notoutcard from the
 * column tops that TopLineManager writes into EachLineLastCard.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardManager : MonoBehaviour
{
    public static CardManager instance;
    public float PlayerTime;
    public List<int> Card_num = new List<int>() { 2, 4, 8, 16, 32, 64 };
    public List<int> EachLineLastCard = new List<int>();
    /// <summary>
    /// Value left out of the draw in the harder mode; -1 means none is left out.
    /// </summary>
    public int notoutcard = -1;
    public Vector3 lastcard_loc;
    /// <summary>
    /// Previous draw; -1 forces GetAppearNum to rebuild Card_pro.
    /// </summary>
    private int returnbacknum = -1;
    /// <summary>
    /// Cumulative upper bounds, one per candidate. The last bound never moves, so the bands always
    /// total 40 per candidate; each draw takes 2*(Count-1) from the drawn band and gives 2 to each
    /// other band.
    /// </summary>
    public List<int> Card_pro = new List<int>();
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
    }
    //卡片消失之后出现新的卡片
    public int GetAppearNum()
    {
        List<int> newlist = new List<int>();
        //先把自己的列表放进newlist里面
        foreach (int i in Card_num)
        {
            newlist.Add(i);
        }
        //判断时候需要移除最小部分
        if (Is_OpenKenRen())
        {
            Debug.Log("进入坑人模式" + "   ：   " + notoutcard);
            if (notoutcard != -1)
            {
                newlist.Remove(notoutcard);
            }


        }
        // A band worn down to zero or below leaves the bounds out of order, which forces a rebuild
        // below.
        for (int j = 0; j < Card_pro.Count; j++)
        {
            if (j <= Card_pro.Count - 2)
            {
                if (Card_pro[j] >= Card_pro[j + 1])
                {
                    returnbacknum = -1;
                }
            }
        }


        int index = -1;
        // A rebuild also happens when the candidate count changes as the harder mode starts or
        // stops.
        if (returnbacknum == -1 || Card_pro.Count != newlist.Count)
        {

            Card_pro.Clear();
            for (int i = 0; i < newlist.Count; i++)
            {
                // Even bands: six candidates give 40, 80, 120, 160, 200, 240.
                Card_pro.Add((i + 1) * 40);
            }
            // The first draw after a rebuild is uniform and ignores the bands.
            returnbacknum = newlist[Random.Range(0, newlist.Count)];
            for (int i = 0; i < newlist.Count; i++)
            {
                if (newlist[i] == returnbacknum)
                {
                    index = i;
                }
            }
            // Reshape: bounds below the drawn index rise by 2*(i+1), and the rest except the last
            // fall by 2*(Count-1-i). Six candidates with index 2 give 42, 84, 114, 156, 198, 240,
            // so band 2 drops to 30 and every other band rises to 42.
            for (int i = 0; i < Card_pro.Count; i++)
            {
                if (i < index)
                {
                    Card_pro[i] = Card_pro[i] + (i + 1) * 2;
                }
                else if (i == index)
                {
                    Card_pro[i] = Card_pro[i] - ((Card_pro.Count - 1 - i) * 2);
                }
                else if (i > index && i != Card_pro.Count - 1)
                {
                    Card_pro[i] = Card_pro[i] - ((Card_pro.Count - 1 - i) * 2);
                }
            }
        }
        else
        {
            // The roll runs from 0 to 40*Count-1, always under the last bound. Band 0 takes rolls
            // up to Card_pro[0] inclusive, and band k takes rolls from Card_pro[k-1] up to
            // Card_pro[k]. With the bounds above, a roll of 100 picks index 2.
            int RandomNum = Random.Range(0, (40 * newlist.Count));
            for (int i = 0; i < Card_pro.Count; i++)
            {
                if (i <= Card_pro.Count - 1)
                {
                    if (i == 0 && RandomNum <= Card_pro[i])
                    {
                        returnbacknum = newlist[i]; index = i; for (int j = 0; j < Card_pro.Count; j++)
                        {
                            if (j < index)
                            {
                                Card_pro[j] = Card_pro[j] + (j + 1) * 2;
                            }
                            else if (j == index)
                            {
                                Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                            }
                            else if (j > index && j != Card_pro.Count - 1)
                            {
                                Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                            }
                        }

                    }
                    else if (RandomNum >= Card_pro[i] && RandomNum < Card_pro[i + 1])
                    {
                        returnbacknum = newlist[i + 1]; index = i + 1;
                        for (int j = 0; j < Card_pro.Count; j++)
                        {
                            if (j < index)
                            {
                                Card_pro[j] = Card_pro[j] + (j + 1) * 2;
                            }
                            else if (j == index)
                            {
                                Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                            }
                            else if (j > index && j != Card_pro.Count - 1)
                            {
                                Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                            }
                        }

                    }
                }
                else
                {
                    returnbacknum = newlist[newlist.Count - 1];
                    for (int j = 0; j < Card_pro.Count; j++)
                    {
                        if (j < index)
                        {
                            Card_pro[j] = Card_pro[j] + (j + 1) * 2;
                        }
                        else if (j == index)
                        {
                            Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                        }
                        else if (j > index && j != Card_pro.Count - 1)
                        {
                            Card_pro[j] = Card_pro[j] - ((Card_pro.Count - 1 - j) * 2);
                        }
                    }
                }
            }

        }


        return returnbacknum;
    }
    //卡片名字生成
    int index = 0;
    public string GetName()
    {
        // Per-instance counter: names run Card0, Card1, and so on.
        string name = "Card" + index.ToString(); index++;
        return name;
    }
    //五排坑人处理
    public int FiveLineOutCardDeal()
    {
        //排除最大数字
        int max = 100;
        // Only five-column mode reads the column tops; otherwise max stays 100. Tops of 16 and 128
        // give 16.
        if (Table.Instance().NowGameMode == GameMode.FiveLine)
        {
            if (EachLineLastCard.Count != 0)
            {
                for (int i = 0; i < EachLineLastCard.Count; i++)
                {
                    max = Mathf.Min(EachLineLastCard[i], max);
                }
            }

        }
        int min = -1;
        // Each pass overwrites min, so it ends as the smaller of Card_num's last entry and max: 64
        // with no tops, or 16 with the tops above.
        for (int i = 0; i < Card_num.Count; i++)
        {
            min = Mathf.Min(Card_num[i], max);
        }
        notoutcard = min;
        return min;
    }
    //判断游戏此时是否应该开启坑人模式
    public bool Is_OpenKenRen()
    {

        // Whole minutes, truncated: 150 seconds gives 2.
        int min = (int)(PlayerTime / 60);
        if (min <= GameDefind.NormalGameTime)
        {
            return false;
        }
        else if (min > GameDefind.NormalGameTime && min <= GameDefind.NormalGameTime + GameDefind.DifficultGameTime)
        {
            // notoutcard is recomputed on every call inside the harder window.
            FiveLineOutCardDeal();
            if (min > GameDefind.NormalGameTime + GameDefind.DifficultGameTime)
            {
                PlayerTime = 0;
            }
            return true;

        }
        else
        {
            // Past the harder window the timer restarts, so the normal period begins again.
            PlayerTime = 0;
            return false;
        }
    }

}
