/*
 * Orders recharge packs by ascending ID for sorting, through one shared stateless Instance.
 */
using System.Collections.Generic;

/// <summary>
/// 充值档位按ID升序
/// </summary>
public class RechargeComparer : IComparer<RechargeInfo>
{
    public static readonly RechargeComparer Instance = new RechargeComparer();

    public int Compare(RechargeInfo _a, RechargeInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
