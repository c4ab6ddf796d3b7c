/// <summary>
/// Lobby state: InitState opens UI_Start with GoNext and destroys the banner through AndroidSDK.
/// GoNext stores StateGaming for NextState and asks myMgr to switch; ExitState closes UI_Start.
/// </summary>
public class StateLobby : StateBase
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
        UIMgr.Instance().CloseUI("UI_Start");
    }

    public override void InitState()
    {
        UI_Start _ui = (UI_Start)UIMgr.Instance().GetUI("UI_Start");
        _ui.StateInit(GoNext);
        AndroidSDK.Instance.CAll_DestroyBannerAd();
    }

    public override void UpdateState()
    {

    }

    /// <summary>
    /// 判断后面状态-->Game
    /// </summary>
    private void GoNext()
    {
        next = new StateGaming();
        myMgr.ChangeState(this);//切换状态
    }
}
