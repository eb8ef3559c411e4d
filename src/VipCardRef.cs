/*
 * Declares an AssetTable of VipCardRef rows, each holding an item id, card type, price, time and
 * target VIP level.
 */
using System;
using System.Collections.Generic;

public class VipCardRefTable : AssetTable
{
    public List<VipCardRef> infoList = new List<VipCardRef>();
}

[Serializable]
public class VipCardRef
{
    public int id;
    public int itemID;
    /// <summary>
    /// CardType and ToVipLv start with capitals, and serialized data has to match these names
    /// exactly.
    /// </summary>
    public int CardType;
    public string name;
    public int buyPrice;
    public int vipTime;
    public int ToVipLv;
}
