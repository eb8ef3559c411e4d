/*
 * Declares an AssetTable of StarSoulListRef rows with icon, quality, text and use-type fields and
 * no logic.
 */
using System.Collections.Generic;
using System;


public class StarSoulListRefTable : AssetTable
{
    public List<StarSoulListRef> infoList = new List<StarSoulListRef>();
}

[Serializable]
public class StarSoulListRef
{
    public int id;
    public string icon;
    /// <summary>
    /// quality and useType are plain ints, and nothing here checks their range.
    /// </summary>
    public int quality;
    public string nameDse;
    public int useType;
}
