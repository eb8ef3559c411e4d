/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum MsgID
{
    SMSG_SEVENDAY_TARGET_INFO_ALL = 0xd183,
    SMSG_SEVENDAY_TARGET_INFO = 0xd184,
    SMSG_SEVENDAY_TARGET_SUCCEED = 0xd185,
}
