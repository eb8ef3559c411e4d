/// <summary>
/// Difficulty levels with implicit values: NORMAL is 0 and HARD is 1.
/// </summary>
public enum Diff
{
    NORMAL,
    HARD
};
