/*
 * Sorts power rewards by ascending ID; Instance is one shared comparer with no state, so sorts
 * need not allocate a new one.
 */
using System.Collections.Generic;

/// <summary>
/// 战力奖励按ID升序(按ID顺序领取)
/// </summary>
public class GSRewardComparer : IComparer<GSRewardInfo>
{
    public static readonly GSRewardComparer Instance = new GSRewardComparer();

    public int Compare(GSRewardInfo _a, GSRewardInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
