/*
 * Checks the order in which StateMachineManager calls a state's hooks, by capturing what the
 * states log while it changes, updates, sets a global state, passes a message and returns to the
 * previous state. Managers are built by hand on entities of a freshly built scene, and a few
 * checks watch the scene's own machines after a frame instead. Timestamps in the logs show scene
 * time, at 0.1 s a frame.
 */
using UnityEngine;
using Xunit;

public class StateMachineTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts on a newly built scene.
    /// </summary>
    private readonly GameScene _scene = GameScene.Build();

    /// <summary>
    /// Returns the state it is given from Process.
    /// </summary>
    private class Handing : AbstractState<BaseEntity>
    {
        /// <summary>
        /// The state that Process hands back on every Update.
        /// </summary>
        private readonly IState<BaseEntity> _next;

        public Handing(IState<BaseEntity> next) : base("Handing")
        {
            _next = next;
        }

        public override void Enter() { }
        public override IState<BaseEntity> Process() { return _next; }
        public override void Leave() { }
        public override void OnTriggerEnter(Collider other) { }
        public override void ReceiveMessage(MessageConstants msgTypeId) { }
    }

    [Fact]
    public void ChangeStateLeavesTheOldStateThenInitsAndEntersTheNew()
    {
        var machine = new StateMachineManager<BaseEntity>(_scene.Horus);
        machine.ChangeState(new TestState());
        var next = new TestState();

        // The stamps read 0.0 s because no frame has run; the old state's Leave logs before the
        // new one's Enter.
        Assert.Equal("[0.0s] Saindo\n[0.0s] Entrando\n", Play.Logs(() => machine.ChangeState(next)));
        Assert.Same(next, machine.GetCurrentState());

        // Chasing's Enter reaches its owner through the manager that Init gave it.
        Play.Frames(1);
        var medusa = new StateMachineManager<Medusa>(_scene.Medusa);
        // Chasing's Enter turns Medusa's flag green as soon as this new manager changes to it.
        medusa.ChangeState(new AI.Medusa.Chasing());
        Assert.Equal(Color.green, _scene.Medusa.MeshRendererFlag.material.color);
    }

    [Fact]
    public void UpdateAppliesTheReturnedStateUnlessTheStateChangedItThatFrame()
    {
        var machine = new StateMachineManager<BaseEntity>(_scene.Horus);
        var next = new TestState();
        var handing = new Handing(next);
        // Handing becomes current through ChangeState, not through Update.
        machine.ChangeState(handing);
        // A change made outside Update does not hold back the next Update's returned state.
        machine.Update();
        // Update ran Handing's Process and switched to the state it returned.
        Assert.Same(next, machine.GetCurrentState());

        // Searching changes to Patrolling itself once its time is up, and returns itself.
        Play.Frames(1);
        // A duration of 0 makes the first frame end the search, and afterwards Patrolling, not the
        // Searching that Process returned, is current.
        _scene.Enemy.SearchingDuration = 0;
        _scene.Enemy.Sm.ChangeState(new AI.SimpleEnemy.Searching());
        Play.Frames(1);
        Assert.True(_scene.Enemy.Sm.IsInState("Patrolling"));
        Assert.False(_scene.Enemy.Sm.IsInState("Searching"));
    }

    [Fact]
    public void SetGlobalLeavesTheOldGlobalAndMessagesReachTheGlobalFirst()
    {
        var horus = new StateMachineManager<Horus>(_scene.Horus);
        horus.ChangeState(new AI.Horus.Idle());
        // The first SetGlobal only enters; the second leaves the old global before entering the
        // new one.
        Assert.Equal("[0.0s] Entrando estado global\n[0.0s] Saindo estado global\n[0.0s] Entrando estado global\n",
            Play.Logs(() =>
            {
                horus.SetGlobal(new AI.Horus.Global());
                horus.SetGlobal(new AI.Horus.Global());
            }));

        // Twelve frames give the 1.2 s stamps below.
        Play.Frames(12);
        var player = new StateMachineManager<Player>(_scene.Player);
        player.ChangeState(new AI.Player.Runnig());
        player.SetGlobal(new AI.Player.Global());
        // One message yields both lines, in this fixed order.
        Assert.Equal("[1.2s] Player Atirou 2\n[1.2s] Mensagem recebida: PlayerShoot2\n",
            Play.Logs(() => player.SendMessageToState(MessageConstants.PlayerShoot2)));
    }

    [Fact]
    public void ChangeStateToPreviousGoesBackToTheStateLeft()
    {
        var machine = new StateMachineManager<BaseEntity>(_scene.Horus);
        var first = new TestState();
        machine.ChangeState(first);
        machine.ChangeState(new TestState());

        // Going back leaves the current state and enters first again, in the same order as a
        // forward change.
        Assert.Equal("[0.0s] Saindo\n[0.0s] Entrando\n", Play.Logs(machine.ChangeStateToPrevious));
        Assert.Same(first, machine.GetCurrentState());
    }
}
