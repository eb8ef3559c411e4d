/*
 * Holds the reward type of one treasure rewards entry, cast to int.
 */
using st.net.NetBase;

/// <summary>
/// 宝藏活动1：可领奖励的类型
/// </summary>
public class GMTreasureActiveOneData
{
    public int treasureRewardId;//奖励类型

    public GMTreasureActiveOneData(treasure_rewards_info _info)
    {
        treasureRewardId = (int)_info.treasure_rewards_type;
    }
}
