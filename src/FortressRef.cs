/*
 * Table asset of welfare entries, each with a welfare type, content id, picture and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FortressRefTable : AssetTable
{
    public List<FortressRef> infoList = new List<FortressRef>();
}

/// <summary>
/// 福利
/// </summary>
[Serializable]
public class FortressRef
{
    public int id;
    public int welfaretype;
    public int contentId;
    public string pic;
    public string text; 
}
