/// <summary>
/// Source of a tip message; only Client is used.
/// </summary>
public enum MsgCodeType
{
    Client = 0,
}
