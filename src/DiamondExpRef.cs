/*
 * Asset table whose rows each hold a single diamondLv integer.
 */
using System;
using System.Collections.Generic;

public class DiamondExpRefTable : AssetTable
{
    public List<DiamondExpRef> infoList = new List<DiamondExpRef>();
}

//宝石经验
[Serializable]
public class DiamondExpRef
{
    public int diamondLv;
}
