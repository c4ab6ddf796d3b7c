/*
 * Checks that UIMgr tolerates unknown panel names except when getting one, and that StateMachine
 * only leaves the state it is in, recording each enter and exit in a shared log.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The rules of opening panels by name (UIMgr) and of changing states (StateMachine).
/// </summary>
public class UiRuleTests
{
    [Fact]
    public void UIMgr_UnknownName_GetThrows_IsNotOpen_CloseDoesNothing()
    {
        using (Play play = new Play())
        {
            UIMgr ui = UIMgr.Instance();
            // These members are not public, so Play.Call reaches them by reflection.
            Assert.Throws<KeyNotFoundException>(() => Play.Call(ui, "GetUI", "UI_None"));
            Assert.False((bool)Play.Call(ui, "IsOpend", "UI_None"));
            Assert.True((bool)Play.Call(ui, "IsOpend", "UI_Start"));
            // Closing an unknown name throws nothing and leaves the open start panel active.
            Play.Call(ui, "CloseUI", "UI_None");
            Assert.True(play.Active("Canvas/UI_Start"));
        }
    }

    /// <summary>A state that writes down what the machine does with it.</summary>
    class Step : IState
    {
        public IState NextState { get; set; }
        readonly string name;
        readonly List<string> log;

        public Step(string name, List<string> log) { this.name = name; this.log = log; }
        public void EnterState(StateMachine stateMachine) { log.Add("enter " + name); }
        public void EnterState(IState lastState, StateMachine stateMachine) { log.Add("enter " + name + " from " + ((Step)lastState).name); }
        public void ExitState() { log.Add("exit " + name); }
    }

    [Fact]
    public void ChangeState_OnlyFromTheCurrentState_ExitsItAndEntersTheNext()
    {
        List<string> log = new List<string>();
        Step a = new Step("a", log), b = new Step("b", log);
        a.NextState = b;
        b.NextState = a;
        StateMachine machine = new StateMachine();
        machine.StartStateMachine(a);
        // b is not the current state, so nothing is logged. ChangeState(a) then exits a and enters
        // a.NextState, b, with a as the last state. The final ChangeState(a) is ignored because b
        // is current.
        machine.ChangeState(b);
        Assert.Equal(new[] { "enter a" }, log);
        machine.ChangeState(a);
        Assert.Equal(new[] { "enter a", "exit a", "enter b from a" }, log);
        machine.ChangeState(a);
        Assert.Equal(3, log.Count);
    }
}
