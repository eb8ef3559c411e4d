/// <summary>
/// Connection kinds with implicit values, NONE 0 through JUMPLINE 9.
/// </summary>
public enum ConnectType
{
    NONE,
    TRANSFORM,
    JUMP,
    OPERATE,
    KILL,
    BLOCK,
    TRIGGER,
    BUFF,
    REWARD,
    JUMPLINE
}
