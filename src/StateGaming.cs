/// <summary>
/// Gameplay state: InitState opens UI_Game, passes it GoNext and GoBack, and shows the banner
/// through AndroidSDK. GoNext picks StateEnd and GoBack picks StateLobby; either one stores the
/// choice for NextState before calling myMgr.ChangeState(this).
/// </summary>
public class StateGaming : StateBase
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
        UIMgr.Instance().CloseUI("UI_Game");
    }

    public override void InitState()
    {
        UI_Game _uis = (UI_Game)UIMgr.Instance().GetUI("UI_Game");
        _uis.StateInit(GoNext,GoBack);
        AndroidSDK.Instance.CAll_ShowBannerAd();           
    }

    public override void UpdateState()
    {

    }

    /// <summary>
    /// 判断后面状态-->结束界面
    /// </summary>
    private void GoNext()
    {
        next = new StateEnd();
        myMgr.ChangeState(this);
    }

    private void GoBack()
    {
        next = new StateLobby();
        myMgr.ChangeState(this);
    }
}
