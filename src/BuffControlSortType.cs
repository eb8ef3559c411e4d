/// <summary>
/// Control effect kinds of a buff, numbered from NONE 0 through TAUNT 9.
/// </summary>
public enum BuffControlSortType
{
    NONE,
    FREEZE,
    FEAR,
    SLEEP,
    BANISH,
    SILENT,
    PERSISTENT,
    STUN,
    DURATIVE,
    TAUNT,
}
