/*
 * Declares an AssetTable of VipInvestRewardRef rows that can be linked through preId and nextId.
 */
using System;
using System.Collections.Generic;

public class VipInvestRewardRefTable : AssetTable
{
    public List<VipInvestRewardRef> infoList = new List<VipInvestRewardRef>();
}

[Serializable]
public class VipInvestRewardRef
{
    public int id;
    /// <summary>
    /// casttype is a string, while castNum is an int.
    /// </summary>
    public string casttype;
    public int castNum;
    public int needVipLv;
    public int needLoginDay;
    public int dropContentId;
    public int cycletype;
    /// <summary>
    /// preId and nextId are plain ints, and nothing here checks that they match other rows.
    /// </summary>
    public int preId;
    public int nextId;
    public string des;
    public string getRewardDes;
}
