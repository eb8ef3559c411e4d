/// <summary>
/// Outcome of an action: REMAIN is 0 and DEAD is 1.
/// </summary>
public enum ActionResult
{
    REMAIN,
    DEAD,
}
