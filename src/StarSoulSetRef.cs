/*
 * Declares an AssetTable of StarSoulSetRef rows, each carrying a list of PropertyType id/value
 * pairs, and also declares the PropertyType record itself.
 */
using System.Collections.Generic;
using System;


public class StarSoulSetRefTable : AssetTable
{
    public List<StarSoulSetRef> infoList = new List<StarSoulSetRef>();
}

[Serializable]
public class StarSoulSetRef
{
    public int id;
    public int lv;
    /// <summary>
    /// isUp and isBreak are stored as ints rather than bools, so any integer value is accepted.
    /// </summary>
    public int isUp;
    public int upCostType;
    public int upCostNum;
    public int isBreak;
    public int breakItemID;
    public int breakItemNum;
    /// <summary>
    /// Starts as an empty list, so a level with no properties yields zero entries.
    /// </summary>
    public List<PropertyType> propertyList = new List<PropertyType>();
}

[Serializable]
public class PropertyType
{
    public int PropId;
    public int PropVal;
}
