/*
 * Orders continuous recharge reward tiers by ascending ID; the shared Instance holds no state, so
 * one object serves every sort.
 */
using System.Collections.Generic;

/// <summary>
/// 连续充值档位按ID升序,行序与档位一一对应
/// </summary>
public class RechargeDayComparer : IComparer<RechargeDayInfo>
{
    public static readonly RechargeDayComparer Instance = new RechargeDayComparer();

    public int Compare(RechargeDayInfo _a, RechargeDayInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
