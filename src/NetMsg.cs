/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum NetMsg
{
    MSG_COPY_WIN_SEND = 0xd20e,
    MSG_ARENA_RESULT_SEND = 0xd22e,
    MSG_ARCHAEOLOGY_SELECT_TASK_SEND = 0xd130,
    MSG_ARCHAEOLOGY_COMPLETE_SEND = 0xd131,
    MSG_SET_WORD_INFO_SEND = 0xd526,
}
