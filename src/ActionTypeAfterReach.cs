/// <summary>
/// What follows arriving at a target: None (0) or WildeTreature (1).
/// </summary>
public enum ActionTypeAfterReach
{
    None,
    WildeTreature,
}
