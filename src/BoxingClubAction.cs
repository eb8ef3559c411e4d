/// <summary>
/// Boxing club request codes, set explicitly and consecutive from 70 to 75.
/// </summary>
public enum BoxingClubAction
{
    BOXINGCLUBINFO = 70,
    FIRSTREWARD = 71,
    RESET = 72,
    CHALLENGE = 73,
    SWEEP = 74,
    AGAIN = 75
}
