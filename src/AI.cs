/// <summary>
/// Two modes with implicit values: FOCUS is 0 and IGNORE is 1.
/// </summary>
public enum AI
{
    FOCUS,
    IGNORE,
}
