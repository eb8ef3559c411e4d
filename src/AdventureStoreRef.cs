/*
 * Config table for 奇遇商店: rows pairing itemid with costnum and newcostnum.
 */
using System;
using System.Collections.Generic;

public class AdventureStoreRefTable : AssetTable
{
    public List<AdventureStoreRef> infoList = new List<AdventureStoreRef>();
}

//奇遇商店
[Serializable]
public class AdventureStoreRef
{
    public int itemid;
    public int costnum;
    public int newcostnum;
}
