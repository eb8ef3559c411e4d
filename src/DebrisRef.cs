/*
 * Asset table of rows linking a debris item id and a debris count to a target item id.
 */
using System;
using System.Collections.Generic;

public class DebrisRefTable : AssetTable
{
    public List<DebrisRef> infoList = new List<DebrisRef>();
}

//碎片
[Serializable]
public class DebrisRef
{
    public int debrisId;
    public int debrisItemId;
    public int debrisNum;
    public int targetItemId;
}
