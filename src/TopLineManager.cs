/*
 * Builds the row of card columns under this object and persists it. CreatLine spaces MAXLine
 * clones of the Line template evenly. DealWithEachLineLastOneCard reads each column's cards by
 * their displayed numbers for CardManager, and SaveEveryLine does the same for GameSave.
 * Is_GameOver decides whether UI_Game moves on.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TopLineManager : MonoBehaviour
{
    public static TopLineManager instance; //单例
    #region 行的大小
    public Vector2 size;
    #endregion

    #region 行的prefab

    // 牌框预置物
    public GameObject Line;


    #endregion

    #region init methods

	//牌框的数量

	private int index;

    private void Awake()
    {
        instance = this;
    }

	// 初始化
	public void Init () {

		// Restarts the Line0, Line1 naming used by CreatLine.
		index = 0;

	}

    //切换游戏模式时改变每列最后一张卡片的粉框
    public void ChangeEachLineLatKuang()
    {

        for (int i = 0; i < this.transform.childCount; i++)
        {
            // Children that are not columns are skipped by name.
            if (this.transform.GetChild(i).name != "xuxian" && this.transform.GetChild(i).name != " Set1")
            {
                Transform Cards = this.transform.GetChild(i).Find("Cards");

                if (Cards.childCount > 1)
                {
                    Transform zuihou_card = Cards.GetChild(Cards.childCount - 1);
                    // ChangePaiKuang_Exit acts only while a card is dragged.
                    this.transform.GetChild(i).GetComponent<LineManager>().ChangePaiKuang_Exit(zuihou_card);
                }
            }
        }
    }
    #endregion
    public void CreatLine()
    {

        //根据屏幕的大小改变牌的大小
        if (GameInf.MAXLine == 5)
        {
            size = this.GetComponentInParent<UI_Game>().CardSize;
        }


        //根据行的多少动态计算间距和初始位置
        float space = this.GetComponent<RectTransform>().rect.size.x * ((1.0f / GameInf.MAXLine) - 1) / 2;
        Vector3 pos = this.transform.position;
        //根据屏幕大小动态加载宽度
        float w = this.GetComponent<RectTransform>().rect.size.x / GameInf.MAXLine;
        // The template is resized before cloning, so every column gets the same width.
        Line.GetComponent<RectTransform>().sizeDelta = new Vector2(w * GameInf.Card_Size, Line.GetComponent<RectTransform>().sizeDelta.y);

        //循环创建该行的大小
        for (int i = 0; i < GameInf.MAXLine; i++)
        {
            GameObject line = Instantiate(Line, transform);
            line.GetComponent<LineManager>().is_hepaiing = false;
            line.SetActive(true);
            line.name = "Line" + index; index++;

            // Centres each column in its slot: with MAXLine 5 and width W, space is -0.4W, and the
            // columns sit at -0.4W, -0.2W, 0, 0.2W and 0.4W from this object's position.
            line.transform.position = this.transform.position + Vector3.right * (space + w * i);


        }
        //隐藏预制
        Line.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        XuXianPos();
    }

    //更换不同的手机的背景图片比例为4：3
    public void FitDifPhoneSize()
    {
        // This changes the template, so only columns created afterwards pick up the setting.
        if (GameInf.MAXLine == 4)
        {
            Line.transform.Find("Cards/BG").GetComponent<AspectRatioFitter>().enabled = false;
        }
        else
        {
            Line.transform.Find("Cards/BG").GetComponent<AspectRatioFitter>().enabled = true;
        }
    }

    //处理每行叠加数组的最后一个卡片
    public void DealWithEachLineLastOneCard()
    {

        CardManager.instance.EachLineLastCard.Clear();
        // The list is rebuilt from scratch on each call. Columns with only BG add nothing, and
        // int.Parse throws if a top label is not a number.
        for (int i = 1; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).name != "xuxian")
            {
                Transform Cards = this.transform.GetChild(i).Find("Cards");
                if (Cards.childCount > 1)
                {
                    string Lastnumstring = Cards.GetChild(Cards.childCount - 1).Find("Text").GetComponent<TextMeshProUGUI>().text;
                    CardManager.instance.EachLineLastCard.Add(int.Parse(Lastnumstring));

                }
            }
        }
    }
    #region 数据存储

    public void OnApplicationQuit()
    {
        SaveEveryLine();
        SaveGameMode();
        Debug.Log("当前游戏模式" + Table.Instance().NowGameMode + "****" + GameSave.Instance().GetHowMangDropCount_4 + " --- " + GameSave.Instance().GetHowMangDropCount_5);
    }

    

    //保存现在是几行的游戏
    public void SaveGameMode()
    {
        Debug.Log(Table.Instance().NowGameMode);
        GameSave.Instance().GetGameMode = Table.Instance().NowGameMode;
    }

    public void SaveEveryLine()
    {
        //先清空原来保存的行数据
        GameSave.Instance().SetSave(new List<List<int>>(), Table.Instance().NowGameMode);
        //保存行数据
        List<List<int>> LastList = new List<List<int>>();
        // Each column becomes one list of values from the card above BG upward. An empty column
        // still adds an empty list, so positions match column order.
        for (int i = 1; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).name != "xuxian")
            {
                List<int> data = new List<int>();
                Transform Cards = this.transform.GetChild(i).Find("Cards");
                if (Cards.childCount > 1)
                {
                    for (int j = 1; j < Cards.childCount; j++)
                    {
                        data.Add(int.Parse(Cards.GetChild(j).Find("Text").GetComponent<TextMeshProUGUI>().text));
                    }
                    LastList.Add(data);
                }
                else
                {
                    LastList.Add(new List<int>());
                }


            }
        }
        // The score is stored per mode; other modes save no score.
        switch (Table.Instance().NowGameMode)
        {
            case GameMode.FiveLine://五排
                GameSave.Instance().GetNowSorce_five = GetComponentInParent<UI_Game>().GetNow_Sorce;
                break;
            case GameMode.FourLine://四排
                GameSave.Instance().GetNowSorce_four = GetComponentInParent<UI_Game>().GetNow_Sorce;
                break;
        }
        GameSave.Instance().SetSave(LastList, Table.Instance().NowGameMode);
    }
    //设置虚线的位置
    public void XuXianPos()
    {
        Transform xuxian = this.transform.Find("xuxian").GetComponent<Transform>();
        float sp = this.GetComponentInChildren<Group>().space;
        Transform bg = this.GetComponentInChildren<Group>().transform.Find("BG").GetComponent<Transform>();

    }
    #endregion
    //检测游戏是否结束
    public void Is_GameOver()
    {
        bool isend = true;
        // Checks children 1 to MAXLine directly: UI_Game.GoNext runs unless at least one of them
        // has exactly nine direct children.
        for (int i = 1; i < GameInf.MAXLine + 1; i++)
        {
            if (this.transform.GetChild(i).childCount == 9)
            {
                isend = false;
                break;
            }
        }
        if (isend)
        {
            this.GetComponentInParent<UI_Game>().GoNext();
        }
    }
}
