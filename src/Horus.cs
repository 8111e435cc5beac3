using UnityEngine;

/// <summary>
/// Entity run by a state machine in Idle, with a Global state beside it; its Update does not step
/// the machine.
/// </summary>
public class Horus : BaseEntity
{
    private StateMachineManager<Horus> _sm;

    public Horus()
    {

    }

    // Use this for initialization
    void Awake()
    {
        _sm = new StateMachineManager<Horus>(this);
        // The current state is set before the global one, so Idle's Enter runs first.
        _sm.ChangeState(new AI.Horus.Idle());
        _sm.SetGlobal(new AI.Horus.Global());

        // The handler is removed when this object is destroyed.
        MailMan.TestEvent += OnTestEvent;
    }

    void OnDestroy()
    {
        MailMan.TestEvent -= OnTestEvent;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnTestEvent()
    {
    }

    /// <summary>
    /// The global state gets each message before the current state.
    /// </summary>
    public void HandleMessage(MessageConstants msgTypeId)
    {
        _sm.GetGlobal().ReceiveMessage(msgTypeId);
        _sm.GetCurrentState().ReceiveMessage(msgTypeId);
    }
}
