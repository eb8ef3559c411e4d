/*
 * Table asset of improve rows per level: needed item and count, break item, count and level, plus
 * multy and addAttr floats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ImproveRefTable : AssetTable
{
    public List<ImproveRef> infoList = new List<ImproveRef>();
}
[Serializable]
public class ImproveRef
{
    public int id;
    public int itemImproveLev;
    public int needItemId;
    public int needItemNum;
    public int breakItemId;
    public int breakItemNum;
    public int breakLvl;
    public float multy;
    public float addAttr;
}
