/*
 * Orders VipRechargeInfo entries by Level, ascending; the shared Instance avoids creating a
 * comparer for each sort.
 */
using System.Collections.Generic;

/// <summary>
/// VIP等级升序
/// </summary>
public class VipComparer : IComparer<VipRechargeInfo>
{
    public static readonly VipComparer Instance = new VipComparer();

    public int Compare(VipRechargeInfo _a, VipRechargeInfo _b)
    {
        return _a.Level.CompareTo(_b.Level);
    }
}
