using System;
using System.Collections.Generic;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The comparers the windows sort their managers' lists with, on items made as the managers make them
/// (the reward infos read the drop table through ConfigMng, hence the Engine collection).
/// </summary>
[Collection("Engine")]
public class ComparerTests
{
    /// <summary>Sorts the items as the window does (List.Sort with the comparer) and gives their keys in the new order</summary>
    static long[] Sorted<T>(IComparer<T> comparer, Func<T, long> key, params T[] items)
    {
        List<T> list = new List<T>(items);
        list.Sort(comparer);
        return list.ConvertAll(x => key(x)).ToArray();
    }

    [Fact]
    public void RewardTiersVipLevelsAndLinesRunUp()
    {
        long[] up = { 1, 2 };
        // rewards are claimed in id order and UpdateFirstRewardCanGet scrolls to the first claimable row by position
        Assert.Equal(up, Sorted(GSRewardComparer.Instance, x => x.ID, new GSRewardInfo(new GSRewardRef { id = 2 }, 1), new GSRewardInfo(new GSRewardRef { id = 1 }, 1)));
        Assert.Equal(up, Sorted(HeroAwakeComparer.Instance, x => x.ID, new HeroAwakeRewardInfo(new HeroStarRewardRef { id = 2 }, 1), new HeroAwakeRewardInfo(new HeroStarRewardRef { id = 1 }, 1)));
        Assert.Equal(up, Sorted(GrowComparer.Instance, x => x.ID, new ChargeGrowInfo(new ChargeGrowRewardRef { id = 2 }, 1), new ChargeGrowInfo(new ChargeGrowRewardRef { id = 1 }, 1)));
        Assert.Equal(up, Sorted(RedComparer.Instance, x => x.ID, new ChargeLoginRewardInfo(new ChargeLoginRedRewardRef { id = 2 }, 1), new ChargeLoginRewardInfo(new ChargeLoginRedRewardRef { id = 1 }, 1)));
        Assert.Equal(up, Sorted(RechargeDayComparer.Instance, x => x.ID, new RechargeDayInfo(new RechargeDaysRewardRef { id = 2 }, 1), new RechargeDayInfo(new RechargeDaysRewardRef { id = 1 }, 1)));
        Assert.Equal(up, Sorted(RechargeComparer.Instance, x => x.ID, new RechargeInfo(new ChargeRef { id = 2 }), new RechargeInfo(new ChargeRef { id = 1 })));
        Assert.Equal(up, Sorted(LineComparer.Instance, x => x.LineID, new ChangeLineInfo(new scene_branching_info { branching_id = 2 }), new ChangeLineInfo(new scene_branching_info { branching_id = 1 })));
        // VipWnd drops level 0 from the sorted list and takes row i for level i+1
        Assert.Equal(new long[] { 0, 1, 2 }, Sorted(VipComparer.Instance, x => x.Level,
            new VipRechargeInfo(new VIPexpRef { level = 2 }, 1), new VipRechargeInfo(new VIPexpRef { level = 0 }, 1), new VipRechargeInfo(new VIPexpRef { level = 1 }, 1)));
    }

    [Fact]
    public void FriendsAndEnemiesOnlineFirstThenHigherLevelsRecentContactsByLevel()
    {
        // the window clicks row 0 after sorting: team invite and chat go only to an online player
        Assert.Equal(new long[] { 3, 2, 1 }, Sorted(NewMyFriendsComparer.Instance, x => (long)x.FriendsID,
            new MyFriendsInfo(new friends_info { uid = 1, lev = 90, state = 0, name = "" }),
            new MyFriendsInfo(new friends_info { uid = 2, lev = 10, state = 1, name = "" }),
            new MyFriendsInfo(new friends_info { uid = 3, lev = 30, state = 1, name = "" })));
        Assert.Equal(new long[] { 3, 2, 1 }, Sorted(NewMyEnemyComparer.Instance, x => (long)x.EnemyID,
            new MyFriendsInfo(new enemy_info { uid = 1, lev = 90, state = 0, name = "" }),
            new MyFriendsInfo(new enemy_info { uid = 2, lev = 10, state = 1, name = "" }),
            new MyFriendsInfo(new enemy_info { uid = 3, lev = 30, state = 1, name = "" })));
        // those who praised me: higher level first, one level by uid
        Assert.Equal(new long[] { 2, 1, 3 }, Sorted(NewHistoryComparer.Instance, x => (long)x.uid,
            new HistoryData(new relation_info { uid = 3, lev = 10 }, 1),
            new HistoryData(new relation_info { uid = 2, lev = 20 }, 0),
            new HistoryData(new relation_info { uid = 1, lev = 10 }, 1)));
    }
}
