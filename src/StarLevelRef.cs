/*
 * Declares an AssetTable of StarLevelRef rows holding per-star cost figures and a rate.
 */
using System.Collections.Generic;
using System;


public class StarLevelRefTable : AssetTable
{
    public List<StarLevelRef> infoList = new List<StarLevelRef>();

}

[Serializable]
public class StarLevelRef
{
    /// <summary>
    /// The ints default to zero when unset.
    /// </summary>
    public int starNum;
    public int needCoin;
    public int needItemNum;
    public int weaponNeedItem;
    public int otherNeedItem;
    /// <summary>
    /// propRate is the only float field, so it can hold fractional values where the other fields
    /// cannot.
    /// </summary>
    public float propRate;
}
