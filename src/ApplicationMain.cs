using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using TMPro;

public class ApplicationMain : MonoBehaviour
{

    StateMachine myStateMachine = new StateMachine();
    // Use this for initialization
    void Start()
    {
		GameSave.Instance().LastLoginGameTime = System.DateTime.Now;
        myStateMachine.StartStateMachine(new StateLobby());
        ShuXingSet();
    }
    void Awake()
    {
        GameCenterManager.Instance.SetGameCenterInitCallBack(Intisze);
    }
    public void Intisze(bool is_)
    {
        if (is_)
        {

        }
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void ShuXingSet()
    {
        Input.multiTouchEnabled = false;
    }
    private void GetData()
    {
        string rateTitle = SDKTool.Instance.ZyTools.GetParamOf("RateTitle");
        Debug.Log("rateTitle: --" + rateTitle);
        if (rateTitle != string.Empty)
        {
            GameDefind.RateTitle = rateTitle;
        }
        string rateContent = SDKTool.Instance.ZyTools.GetParamOf("RateContent");
        if (rateContent != string.Empty)
        {
            GameDefind.RateContent = rateContent;
        }

        string rateSucces = SDKTool.Instance.ZyTools.GetParamOf("ZYIrateSuccess");
        if (rateSucces != string.Empty)
        {
            GameDefind.RateSuccess = rateSucces;
        }

        string rateFail = SDKTool.Instance.ZyTools.GetParamOf("ZYIrateFail");
        if (rateFail != string.Empty)
        {
            GameDefind.RateFail = rateFail;
        }

        string PJSucces = SDKTool.Instance.ZyTools.GetParamOf("ZYIrateSuceeTiShi");
        if (PJSucces != string.Empty)
        {
            GameDefind.PJSuccess = PJSucces;
        }

        string OsucceTime = SDKTool.Instance.ZyTools.GetParamOf("OutIrateCount");
        if (OsucceTime != string.Empty)
        {
            GameDefind.OutIrateCount = int.Parse(OsucceTime);
        }
        Debug.Log(GameDefind.PJSuccess);
        //普通模式时间
        string normalgametime = SDKTool.Instance.ZyTools.GetParamOf("NormalGameTime");
        if (normalgametime != string.Empty)
        {
            GameDefind.NormalGameTime = int.Parse(normalgametime);
        }

        string difficultgametime = SDKTool.Instance.ZyTools.GetParamOf("DifficultGameTime");
        if (difficultgametime != string.Empty)
        {
            GameDefind.DifficultGameTime = int.Parse(difficultgametime);
        }
    }
}
