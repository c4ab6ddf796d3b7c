/// <summary>
/// End state: InitState opens UI_End, hands it two callbacks and destroys the banner through
/// AndroidSDK. Each callback stores the next state, which NextState exposes, then calls
/// myMgr.ChangeState(this). ExitState closes UI_End.
/// </summary>
public class StateEnd : StateBase
{
    private IState next;

    public override IState NextState
    {
        get
        {
            return this.next;
        }
    }
    public override void ExitState()
    {
        UIMgr.Instance().CloseUI("UI_End");
    }

    public override void InitState()
    {
        UI_End _uis = (UI_End)UIMgr.Instance().GetUI("UI_End", true);
        _uis.StateInit(Gonext);
        _uis.GoToStart(GoToStart);
        AndroidSDK.Instance.CAll_DestroyBannerAd();
    }

    public override void UpdateState()
    {

    }
    /// <summary>
    /// 判断后面状态-->Game
    /// </summary>
    public void Gonext()
    {
        this.next = new StateGaming();
        myMgr.ChangeState(this);//切换状态
    }
    /// <summary>
    /// 回到开始状态
    /// </summary>
    public void GoToStart()
    {
        this.next = new StateLobby();
        myMgr.ChangeState(this);//切换状态
    }

}
