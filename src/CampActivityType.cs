/// <summary>
/// 阵营活动ID(CampActivityRef.id)
/// </summary>
public enum CampActivityType
{
    /// <summary>
    /// GOLD starts at 1 and each later member takes the next integer, so BATTLE_BUFF is 8.
    /// </summary>
    GOLD = 1,
    GOLD_BUFF,
    CAMP_POINT,
    CAMP_POINT_BUFF,
    MOVE_SAND,
    MOVE_SAND_BUFF,
    BATTLE_NOW,
    BATTLE_BUFF,
}
