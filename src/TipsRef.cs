/*
 * Declares an AssetTable of TipsRef rows, each an id paired with one string.
 */
using System;
using System.Collections.Generic;

public class TipsRefTable : AssetTable
{ 
    public List<TipsRef> infoList = new List<TipsRef>();
}

[Serializable]
public class TipsRef
{
    public int id;
    public string tips;
}
