namespace fsm
{
    /// <summary>
    /// 事件转换：source 状态收到 eventID 事件时转到 target 状态。
    /// </summary>
    public class EventTransition
    {
        public State source;
        public State target;
        public int eventID;
    }
}
