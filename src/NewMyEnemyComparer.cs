/*
 * Sorts enemies with online players first, then by level from high to low; the shared Instance is
 * reused for each sort.
 */
using System.Collections.Generic;

/// <summary>
/// 仇人排序
/// </summary>
public class NewMyEnemyComparer : IComparer<MyFriendsInfo>
{
    public static readonly NewMyEnemyComparer Instance = new NewMyEnemyComparer();

    public int Compare(MyFriendsInfo _a, MyFriendsInfo _b)
    {
        // 在线的在前,同状态按等级从高到低
        if (_a.EnemyState != _b.EnemyState) return _a.EnemyState ? -1 : 1;
        // List.Sort is unstable, so entries equal on both keys keep no set order.
        return _b.EnemyLev.CompareTo(_a.EnemyLev);
    }
}
