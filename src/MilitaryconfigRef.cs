/*
 * Serialized rank table: militaryconfigRefTable lists one MilitaryconfigRef per row, each giving
 * its camp, level, images, thresholds and the item needed.
 */
using System;
using System.Collections.Generic;

public class militaryconfigRefTable : AssetTable
{
    public List<MilitaryconfigRef> infoList = new List<MilitaryconfigRef>();
}

//军衔
[Serializable]
public class MilitaryconfigRef
{
    public int id;
    public int camp;
    public int level;
    public string name;
    public string pic;
    public string bigPic;
    public string bonus;
    public int rankExp;
    public int needGs;
    /// <summary>
    /// Initialized so that a row without item data still has a non-null needItem, with eid and
    /// count 0.
    /// </summary>
    public MilitaryNeedItem needItem = new MilitaryNeedItem();
    public int reWard;
}

//升级所需道具
[Serializable]
public class MilitaryNeedItem
{
    public int eid;
    public int count;
}
