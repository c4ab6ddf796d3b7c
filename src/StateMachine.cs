/*
 * Runs one IState at a time: StartStateMachine enters the first state, and ChangeState moves to
 * the current state's NextState.
 */
using UnityEngine;
public class StateMachine {

	IState mlastState;
	IState mCurrentState;



	public StateMachine()
	{
	}

	public virtual void StartStateMachine(IState StartState)
	{
		if (StartState == null)
		{
			return;
		}
		mCurrentState = StartState;
		mCurrentState.EnterState(this);
	}


    public void ChangeState(IState fromState)
    {

        // Only the current state can request a change; a stale caller or a null NextState leaves
        // the machine unchanged.
        if(fromState == mCurrentState)
        {
            IState nextState = mCurrentState.NextState;
            if(nextState!=null)
            {

                if(mCurrentState!=null)
                {
                    mCurrentState.ExitState();
                  
                }
                mlastState = mCurrentState;
                mCurrentState = nextState;
                mCurrentState.EnterState(mlastState, this);

            }
        }
    }
}
