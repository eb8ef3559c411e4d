using st.net.NetBase;

/// <summary>
/// 宝藏活动1：可领奖励的类型与数量
/// </summary>
public class GMTreasureActiveOneData
{
    public int treasureRewardId;//奖励类型
    public int treasureRewardNum;//数量

    public GMTreasureActiveOneData(treasure_rewards_info _info)
    {
        treasureRewardId = (int)_info.treasure_rewards_type;
        treasureRewardNum = (int)_info.treasure_rewards_num;
    }
}
