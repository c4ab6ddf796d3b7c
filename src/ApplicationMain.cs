/*
 * Starts the game scene. On Awake it registers a Game Center init callback, and on Start it
 * records the login time in the save data, starts the state machine in the lobby state and turns
 * off multi-touch. GetData copies online parameters fetched through AndroidSDK's ZYTools into
 * GameDefind, keeping each default whose online value is empty.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using TMPro;

public class ApplicationMain : MonoBehaviour
{

    /// <summary>
    /// Owned by this component and started once in Start, with StateLobby as its first state.
    /// </summary>
    StateMachine myStateMachine = new StateMachine();
    // Use this for initialization
    void Start()
    {
		// Recorded before the state machine starts.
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
    /// <summary>
    /// With multi-touch off, Unity reports only one touch at a time.
    /// </summary>
    public void ShuXingSet()
    {
        Input.multiTouchEnabled = false;
    }
    /// <summary>
    /// Reads through AndroidSDK.Instance, so AndroidSDK's Awake must have run. The count and time
    /// keys use int.Parse with no catch, so a non-numeric value throws and the keys after it are
    /// not applied.
    /// </summary>
    private void GetData()
    {
        string rateTitle = AndroidSDK.Instance.zyTools.GetParamOf("RateTitle");
        Debug.Log("rateTitle: --" + rateTitle);
        if (rateTitle != string.Empty)
        {
            GameDefind.RateTitle = rateTitle;
        }
        string rateContent = AndroidSDK.Instance.zyTools.GetParamOf("RateContent");
        if (rateContent != string.Empty)
        {
            GameDefind.RateContent = rateContent;
        }

        string rateSucces = AndroidSDK.Instance.zyTools.GetParamOf("ZYIrateSuccess");
        if (rateSucces != string.Empty)
        {
            GameDefind.RateSuccess = rateSucces;
        }

        string rateFail = AndroidSDK.Instance.zyTools.GetParamOf("ZYIrateFail");
        if (rateFail != string.Empty)
        {
            GameDefind.RateFail = rateFail;
        }

        string PJSucces = AndroidSDK.Instance.zyTools.GetParamOf("ZYIrateSuceeTiShi");
        if (PJSucces != string.Empty)
        {
            GameDefind.PJSuccess = PJSucces;
        }

        string outIrateCount = AndroidSDK.Instance.zyTools.GetParamOf("OutIrateCount");
        if (outIrateCount != string.Empty)
        {
            GameDefind.OutIrateCount = int.Parse(outIrateCount);
        }
        Debug.Log(GameDefind.PJSuccess);
        //普通模式时间
        string normalgametime = AndroidSDK.Instance.zyTools.GetParamOf("NormalGameTime");
        if (normalgametime != string.Empty)
        {
            GameDefind.NormalGameTime = int.Parse(normalgametime);
        }

        string difficultgametime = AndroidSDK.Instance.zyTools.GetParamOf("DifficultGameTime");
        if (difficultgametime != string.Empty)
        {
            GameDefind.DifficultGameTime = int.Parse(difficultgametime);
        }
    }
}
