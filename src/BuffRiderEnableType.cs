/// <summary>
/// Three-state flag: NONE 0, YES 1, NO 2, so zero means neither answer.
/// </summary>
public enum BuffRiderEnableType
{
    NONE,
    YES,
    NO,
}
