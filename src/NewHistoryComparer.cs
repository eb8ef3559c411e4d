/*
 * Sorts history entries by level from high to low, then by uid from low to high.
 */
using System.Collections.Generic;

/// <summary>
/// 最近联系人排序
/// </summary>
public class NewHistoryComparer : IComparer<HistoryData>
{
    public static readonly NewHistoryComparer Instance = new NewHistoryComparer();

    public int Compare(HistoryData _a, HistoryData _b)
    {
        // 等级从高到低,同级按ID
        if (_a.lv != _b.lv) return _b.lv.CompareTo(_a.lv);
        // For example, two level 30 entries with uid 5 and 9 put uid 5 first.
        return _a.uid.CompareTo(_b.uid);
    }
}
