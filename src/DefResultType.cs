/// <summary>
/// Defence results; with KICK set to 5, UNTREAT follows as 6 and DELMP as 11.
/// </summary>
public enum DefResultType
{
    DEF_SORT_NO,
    DEF_SORT_TREAT,
    DEF_SORT_KICK2 = 4,
    DEF_SORT_STIFLE = 3,
    DEF_SORT_KICK = 5,
    DEF_SORT_UNTREAT,
    DEF_SORT_NOKICKDOWN,
    DEF_SORT_NOSTIFLE,
    DEF_SORT_NOKICK,
    DEF_SORT_ADDMP,
    DEF_SORT_DELMP
}
