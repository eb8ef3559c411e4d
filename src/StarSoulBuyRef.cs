/*
 * Declares an AssetTable of StarSoulBuyRef rows, each built only from int fields.
 */
using System.Collections.Generic;
using System;


public class StarSoulBuyRefTable : AssetTable
{
    public List<StarSoulBuyRef> infoList = new List<StarSoulBuyRef>();
}

[Serializable]
public class StarSoulBuyRef
{
    public int id;
    public int lv;
    public int buyLv;
    /// <summary>
    /// buyCastType and buyCast are separate ints that are stored side by side, and nothing here
    /// links them.
    /// </summary>
    public int buyCastType;
    public int buyCast;
    public int itemID;
}
