/// <summary>
/// 拍卖行品质筛选(0为不限,其余与物品品质编号一致)
/// </summary>
public enum ItemQuality
{
    /// <summary>
    /// Any only widens the filter; values 1 to 6 share ItemLevel's numbers.
    /// </summary>
    Any = 0,
    White = 1,
    Green = 2,
    Blue = 3,
    Purple = 4,
    Orange = 5,
    Red = 6,
    Pink = 7,
}
