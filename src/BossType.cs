/// <summary>
/// Boss modes with implicit values: NONE 0, TOGETHER 1, FIGHT 2.
/// </summary>
public enum BossType
{
    NONE,
    TOGETHER,
    FIGHT,
};
