/*
 * Declares an AssetTable of StoreRef rows; each row stores refresh-cost and authority settings
 * plus three int lists.
 */
using System.Collections.Generic;
using System;

public class StoreRefTable : AssetTable
{
    public List<StoreRef> infoList = new List<StoreRef>();
}

[Serializable]
public class StoreRef
{
    public int id;
    public string name;
    public string des;
    public int refreshCostType;
    /// <summary>
    /// refrshCost pairs with refreshCostType in the same way the cost fields do elsewhere.
    /// </summary>
    public int refrshCost;
    public int authorityLevel;
    public int discountLimit;
    public int mianRes;
    public AuthorityType authorityType;
    /// <summary>
    /// All three lists start empty, so a fresh row never holds null lists.
    /// </summary>
    public List<int> showId = new List<int>();
    public List<int> cellsList = new List<int>();
    public List<int> offTimeList = new List<int>();
}
