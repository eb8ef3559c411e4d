/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum G2C_TYPE
{
    MAGIC_RING_INFO = 0xd503,
    MAGIC_RING_CHALLENGE_INFO = 0xd504,
}
