/// <summary>
/// Access requirement kinds: NONE 0, NO 1, VIP 2 and MILITARY 3.
/// </summary>
public enum AuthorityType
{
    NONE,
    NO,
    VIP,
    MILITARY,
};
