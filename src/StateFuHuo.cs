/// <summary>
/// Opens UI_FuHuo and gives it GoNext. When called, GoNext stores StateEnd for NextState and asks
/// myMgr to switch. ExitState closes UI_FuHuo.
/// </summary>
public class StateFuHuo : StateBase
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
        UIMgr.Instance().CloseUI("UI_FuHuo");
    }

    public override void InitState()
    {
        UI_FuHuo _uis = (UI_FuHuo)UIMgr.Instance().GetUI("UI_FuHuo");
        _uis.StateInit(GoNext);
    }

    public override void UpdateState()
    {

    }
    /// <summary>
    /// 判断后面状态-->End
    /// </summary>
    private void GoNext()
    {
        next = new StateEnd();
        myMgr.ChangeState(this);//切换状态
    }

}
