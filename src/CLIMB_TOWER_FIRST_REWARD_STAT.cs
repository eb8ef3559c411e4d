/// <summary>
/// 首通奖励状态 (climb_tower_first_reward.stat). 0 is not yet pickable; the rest numbered in order.
/// </summary>
public enum CLIMB_TOWER_FIRST_REWARD_STAT
{
    CLIMB_TOWER_CAN_PICK = 1,
    CLIMB_TOWER_PICKED = 2,
}
