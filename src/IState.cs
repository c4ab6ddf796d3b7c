/// <summary>
/// 状态机中的一个状态
/// </summary>
public interface IState
{
    //下一个状态,为空时不切换
    IState NextState { get; }

    //进入状态
    void EnterState(StateMachine stateMachine);

    //从上一个状态进入
    void EnterState(IState lastState, StateMachine stateMachine);

    //离开状态
    void ExitState();
}
