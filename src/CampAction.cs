/// <summary>
/// Camp request codes: VOTE 24 through CANWORSHIP 30, then CHANGESKILL 40 and GETLEADER 41.
/// </summary>
public enum CampAction
{
    VOTE = 24,
    JOINCAMP,
    CONGRESS,
    WORSHIP,
    GETPRIZE,
    ACTIVITY,
    CANWORSHIP,
    CHANGESKILL = 40,
    GETLEADER
}
