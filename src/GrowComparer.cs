/*
 * Sorts growth fund entries by ascending ID through one shared comparer instance.
 */
using System.Collections.Generic;

/// <summary>
/// 成长基金按ID升序
/// </summary>
public class GrowComparer : IComparer<ChargeGrowInfo>
{
    public static readonly GrowComparer Instance = new GrowComparer();

    public int Compare(ChargeGrowInfo _a, ChargeGrowInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
