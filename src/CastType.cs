/// <summary>
/// Whether casting needs a target: TARGET is 0 and NOTARGET is 1.
/// </summary>
public enum CastType
{
    TARGET = 0,
    NOTARGET = 1,
};
