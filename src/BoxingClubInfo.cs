using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Client-side copy of the climb-tower data from packet d252, changed locally as claims, resets and
/// progress happen.
/// </summary>
public class BoxingClubInfo
{
    BoxingClubServerData BoxingClubData;
    /// <summary>
    /// Construct BoxingClubInfo from pt
    /// </summary>
    /// <param name="_pt"></param>
    public BoxingClubInfo(pt_climb_tower_data_d252 _pt)
    {
        BoxingClubData = new BoxingClubServerData();
        BoxingClubData.id = _pt.Id;
        BoxingClubData.currTower = _pt.curr_tower;
        BoxingClubData.maxTower = _pt.max_tower;
        BoxingClubData.rank = _pt.rank;
        BoxingClubData.times = _pt.times;
        // This keeps the packet's list object itself, so a stat change made through
        // SetFirstRewardPicked shows in that same list.
        BoxingClubData.rewards = _pt.rewards;
    }
    /// <summary>
    /// Whether this tower has reward to fetch
    /// </summary>
    /// <param name="_entry"></param>
    /// <returns></returns>
    public bool HaveReward(int _entry)
    {
        // A tower counts as having a reward only when the server list holds an entry for it,
        // whatever its state.
        foreach (climb_tower_first_reward _reward in BoxingClubData.rewards)
        {
            if (_reward.tower_id == _entry)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Get the First Reward Pick Status
    /// </summary>
    /// <param name="_entry">Tower Entry</param>
    /// <returns></returns>
    public int GetRewardStat(int _entry)
    {
        foreach (climb_tower_first_reward _reward in BoxingClubData.rewards)
        {
            if (_reward.tower_id == _entry)
            {
                return (int)_reward.stat;
            }
        }
        // -1 means there is no entry; it matches no CLIMB_TOWER_FIRST_REWARD_STAT value the
        // callers check.
        return -1;
    }

    /// <summary>
    /// Whether have reward to be picked
    /// </summary>
    /// <returns></returns>
    public bool GetRewardDot()
    {
        // This throws if the packet's rewards list is null.
        if (BoxingClubData.rewards.Count > 0)
        {
            foreach (climb_tower_first_reward _reward in BoxingClubData.rewards)
            {
                if (_reward.stat == (uint)CLIMB_TOWER_FIRST_REWARD_STAT.CLIMB_TOWER_CAN_PICK)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Set Current Tower Id
    /// </summary>
    /// <param name="_newVal"></param>
    public void SetNewCurTowerId(int _newVal)
    {
        BoxingClubData.currTower = _newVal;
    }

    /// <summary>
    /// Reset Today's Times -1
    /// </summary>
    public void ReduceResetTimes()
    {
        // Never goes below zero.
        if (BoxingClubData.times > 0)
            BoxingClubData.times--;
    }
    /// <summary>
    /// Set the First Kill Reward Of the Tower Picked
    /// </summary>
    /// <param name="_towerEntry"></param>
    public void SetFirstRewardPicked(int _towerEntry)
    {
        foreach (climb_tower_first_reward _reward in BoxingClubData.rewards)
        {
            if (_reward.tower_id == _towerEntry)
            {
                _reward.stat = (uint)CLIMB_TOWER_FIRST_REWARD_STAT.CLIMB_TOWER_PICKED;
            }
        }
    }
    #region Getter
    /// <summary>
    /// Current Tower Id
    /// </summary>
    public int CurrentTower
    {
        // Returns the stored tower plus one. For example, stored 4 gives 5, the floor to play
        // next.
        get{ return BoxingClubData.currTower + 1; }
    }
    /// <summary>
    /// Max Tower Id
    /// </summary>
    public int MaxTower
    {
        get { return BoxingClubData.maxTower; }
    }
    /// <summary>
    /// Self Rank
    /// </summary>
    public int Rank
    {
        get { return BoxingClubData.rank; }
    }

    /// <summary>
    /// Today's Reset Times Left
    /// </summary>
    public int Times
    {
        get { return BoxingClubData.times; }
    }

    /// <summary>
    /// First Kill Reward List
    /// </summary>
    public List<climb_tower_first_reward> Rewards
    {
        get { return BoxingClubData.rewards; }
    }
    #endregion
}
public class BoxingClubServerData
{
    /// <summary>
    /// 玩家uid
    /// </summary>
    public int id;

    /// <summary>
    /// 当前的tower id
    /// </summary>
    public int currTower;
    /// <summary>
    /// 历史最高的tower id
    /// </summary>
    public int maxTower;
    /// <summary>
    /// 玩家在世界排行里的名次
    /// </summary>
    public int rank;
    /// <summary>
    /// 已经重置的次数
    /// </summary>
    public int times;
    /// <summary>
    /// 首次通关奖励的列表
    /// </summary>
    public List<climb_tower_first_reward> rewards;
}
