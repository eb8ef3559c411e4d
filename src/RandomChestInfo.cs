/*
 * Holds one summon chest's state as received from the server and answers whether it is affordable.
 * Owned picks the resource to count by chest type. The Enough checks compare that amount with the
 * single or ten-draw cost. The remaining getters format counts or wrap the cost item into preview
 * EquipmentInfo objects for display.
 */
using System.Collections.Generic;

/// <summary>
/// 一种随机宝箱（召唤）：消耗、免费倒计时、半价、剩余次数与珍稀奖励预览
/// 符文召唤消耗道具 NeedItem，钻石召唤消耗钻石，金币召唤消耗金币
/// </summary>
public class RandomChestInfo
{
    public int ID;
    public RandomChestType randomChestType;
    public int NeedItem;//消耗的道具
    public int NeedItemNum;//单次消耗
    public int TemNeedItemNum;//十次消耗
    /// <summary>
    /// RandomChestMng stores Time.time at receipt plus the seconds left, in whole seconds. For
    /// example, 30 seconds received at Time.time 100.7 gives 130.
    /// </summary>
    public int CountTimer;//免费倒计时结束时刻（Time.time 的秒数），0 表示可免费
    public bool HasCanFree;//有免费次数
    public bool CanHalfPrice;//十连可半价
    public int OneTimes;//剩余单次次数
    public int TenTimes;//剩余十连次数
    public List<int> ExpensiveList = new List<int>();//珍稀奖励
    public List<int> TenDrawBoxId = new List<int>();//十连的宝箱

    /// <summary>
    /// 拥有的消耗物数量
    /// </summary>
    protected int Owned
    {
        get
        {
            switch (randomChestType)
            {
                // Only rune chests count the bag item; both currency cases ignore NeedItem. Gold
                // and diamond counts are truncated to int.
                case RandomChestType.Rune: return GameCenter.inventoryMng.GetNumberByType(NeedItem);
                case RandomChestType.CoinSelect: return (int)GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
                // Any other type, including an unlisted value, counts diamonds.
                default: return (int)GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount;
            }
        }
    }

    public bool IsEnough { get { return Owned >= NeedItemNum; } }
    public bool TenIsEnough { get { return Owned >= TemNeedItemNum; } }
    /// <summary>
    /// The halving uses integer division and rounds down, so a ten-draw cost of 15 is met with 7
    /// owned.
    /// </summary>
    public bool HalfTenIsEnough { get { return Owned >= TemNeedItemNum / 2; } }
    public string NeedItemShow { get { return NeedItemNum.ToString(); } }
    public string TenNeedItemShow { get { return TemNeedItemNum.ToString(); } }
    /// <summary>
    /// Builds a new object on every read, holding the single-draw cost as its count.
    /// </summary>
    public EquipmentInfo ItemInfo { get { return new EquipmentInfo(NeedItem, NeedItemNum, EquipmentBelongTo.PREVIEW); } }
    public EquipmentInfo TenItemInfo { get { return new EquipmentInfo(NeedItem, TemNeedItemNum, EquipmentBelongTo.PREVIEW); } }
    public bool HasOneTimes { get { return OneTimes > 0; } }
    public bool HasTenTimes { get { return TenTimes > 0; } }
    public string OneTimesNum { get { return OneTimes.ToString(); } }
    public string TenTimesNum { get { return TenTimes.ToString(); } }
}
