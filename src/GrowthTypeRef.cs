/*
 * Table asset naming each GrowthType with a display name and picture under an id.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowthTypeRefTable : AssetTable
{
    public List<GrowthTypeRef> infoList = new List<GrowthTypeRef>();
}
[System.Serializable]
public class GrowthTypeRef
{
    public int id;
    public GrowthType growthType;
    public string growthName;
    public string pic;
}
