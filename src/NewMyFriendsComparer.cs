using System.Collections.Generic;

/// <summary>
/// 好友排序
/// </summary>
public class NewMyFriendsComparer : IComparer<MyFriendsInfo>
{
    public static readonly NewMyFriendsComparer Instance = new NewMyFriendsComparer();

    public int Compare(MyFriendsInfo _a, MyFriendsInfo _b)
    {
        // 在线的在前,同状态按等级从高到低
        if (_a.FriendsState != _b.FriendsState) return _a.FriendsState ? -1 : 1;
        // Operands are swapped so the higher level sorts first, e.g. level 50 before level 30.
        return _b.FriendsLev.CompareTo(_a.FriendsLev);
    }
}
