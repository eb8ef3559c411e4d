/*
 * Sorts awake rewards by ascending ID through one shared stateless instance; both arguments must
 * be non-null.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄觉醒奖励按ID升序
/// </summary>
public class HeroAwakeComparer : IComparer<HeroAwakeRewardInfo>
{
    public static readonly HeroAwakeComparer Instance = new HeroAwakeComparer();

    public int Compare(HeroAwakeRewardInfo _a, HeroAwakeRewardInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
