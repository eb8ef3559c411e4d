namespace fsm
{
    /// <summary>
    /// 发给状态机的事件，id 是各状态机 EventType 的值。
    /// </summary>
    public class Event
    {
        public int id;

        public Event(int _id)
        {
            id = _id;
        }
    }
}
