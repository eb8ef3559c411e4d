/*
 * Declares an AssetTable of StarSoulHolesRef rows, each holding an id, a text field and an int
 * list.
 */
using System.Collections.Generic;
using System;

public class StarSoulHolesRefTable : AssetTable
{
    public List<StarSoulHolesRef> infoList = new List<StarSoulHolesRef>();
}

[Serializable]
public class StarSoulHolesRef
{
    public int id;
    public string words;
    /// <summary>
    /// Starts empty, so a row with no configured counters has Count zero rather than being null.
    /// </summary>
    public List<int> openCounter = new List<int>();
}
