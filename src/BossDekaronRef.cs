/*
 * Config table for 个人boss挑战: rows holding an id and a needitem value.
 */
using System;
using System.Collections.Generic;

public class BossDekaronRefTable : AssetTable
{
    public List<BossDekaronRef> infoList = new List<BossDekaronRef>();
}

//个人boss挑战
[Serializable]
public class BossDekaronRef
{
    public int id;
    public int needitem;
}
