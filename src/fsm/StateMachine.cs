/*
 * Holds one current state and changes it only through Send. curState starts null, so Send and
 * Update do nothing until Start has run.
 */
namespace fsm
{
    /// <summary>
    /// 事件驱动的状态机。Start 进入 initState；Send 按当前状态的转换立即切换（先 onExit 旧状态，
    /// 再把当前状态设为新状态并 onEnter，所以 onEnter 里再 Send 会从新状态出发）；没有对应转换的事件忽略。
    /// </summary>
    public class StateMachine
    {
        public State initState;
        protected State curState;

        public void Start()
        {
            // Calling Start again resets the machine to initState. onEnter gets a null source and
            // a null event here.
            curState = initState;
            if (curState != null && curState.onEnter != null)
            {
                curState.onEnter(null, curState, null);
            }
        }

        public void Send(int _eventID)
        {
            if (curState == null)
            {
                return;
            }
            EventTransition trans = curState.transitions.Find(t => t.eventID == _eventID);
            if (trans == null)
            {
                return;
            }
            Event evt = new Event(_eventID);
            State from = curState;
            if (from.onExit != null)
            {
                from.onExit(from, trans.target, evt);
            }
            // curState switches only after onExit returns, so a Send made from inside onExit still
            // starts from the old state.
            curState = trans.target;
            if (curState.onEnter != null)
            {
                curState.onEnter(from, curState, evt);
            }
        }

        public void Update()
        {
            if (curState != null && curState.onAction != null)
            {
                curState.onAction(curState);
            }
        }
    }
}
