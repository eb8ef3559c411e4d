/*
 * Asset table of rows giving each slot an id, a position, an opening level and a list of upgrade
 * quantities.
 */
using System;
using System.Collections.Generic;

public class DiamondRefTable : AssetTable
{
    public List<DiamondRef> infoList = new List<DiamondRef>();
}

//宝石孔
[Serializable]
public class DiamondRef
{
    public int id;
    public int diamondPosition;
    public int openLev;
    public List<int> upgradeQuantityList = new List<int>();
}
