/// <summary>
/// How something is turned off: DISABLE is 0 or HIDE is 1.
/// </summary>
public enum DisableType
{
    DISABLE,
    HIDE,
}
