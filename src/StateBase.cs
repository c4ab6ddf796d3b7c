/*
 * Base for states run by StateMachine: EnterState stores the owning machine in myMgr, then calls
 * InitState. The two-argument overload ignores the previous state.
 */
using UnityEngine;

public abstract class StateBase : IState
{

    public StateMachine myMgr;
    public abstract IState NextState { get; }

    //进入状态时调用
    public abstract void InitState();
    //离开状态时调用
    public abstract void ExitState();
    //更新状态时调用
    public abstract void UpdateState();


    protected StateBase() { }

    public void EnterState(StateMachine stateMachine)
    {
        myMgr = stateMachine;

        InitState();
    }
    public void EnterState(IState lastState, StateMachine stateMachine)
    {
        EnterState(stateMachine);
    }
}
