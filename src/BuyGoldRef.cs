/*
 * Config table for 钻石购买金币: BuyGoldRef rows of four int fields.
 */
using System;
using System.Collections.Generic;

public class BuyGoldRefTable : AssetTable
{
    public List<BuyGoldRef> infoList = new List<BuyGoldRef>();
}

//钻石购买金币
[Serializable]
public class BuyGoldRef
{
    public int id;
    public int diamondCost;
    public int goldReward;
    public int expDiamo;
}
