/*
 * Declares an AssetTable of StoreCellRef rows, each describing one store cell with display
 * strings, cost, limit and authority fields.
 */
using System.Collections.Generic;
using System;

public class StoreCellRefTable : AssetTable
{
    public List<StoreCellRef> infoList = new List<StoreCellRef>();


}

[Serializable]
public class StoreCellRef
{
    public int id;
    public string showName;
    public string showType;
    public string showPicture;
    public int cellId;
    public int itemId;
    /// <summary>
    /// authorityLevel is an int stored alongside the authorityType enum, and this code does not tie
    /// the two together.
    /// </summary>
    public int authorityLevel;
    public int cellType;
    public int costType;
    public int costNum;
    public int groupNum;
    public int buyLimits;
    /// <summary>
    /// discountRate is an int, so any scaling is left to the code that reads it.
    /// </summary>
    public int discountRate;
    public int prof;
    public AuthorityType authorityType;
    public LimitType limitType;
    public string costName;
    /// <summary>
    /// Only is a plain bool and defaults to false.
    /// </summary>
    public bool Only;
    public string icon;
}
