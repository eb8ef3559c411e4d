/*
 * Sorts login-reward entries by ascending ID; the shared Instance lets every sort reuse one
 * comparer.
 */
using System.Collections.Generic;

/// <summary>
/// 登录红利按ID升序(按ID顺序领取)
/// </summary>
public class RedComparer : IComparer<ChargeLoginRewardInfo>
{
    public static readonly RedComparer Instance = new RedComparer();

    public int Compare(ChargeLoginRewardInfo _a, ChargeLoginRewardInfo _b)
    {
        return _a.ID.CompareTo(_b.ID);
    }
}
