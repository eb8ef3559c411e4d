/*
 * AssetTable subclass listing dungeon reward rows, each pairing a time value with an item id and
 * item count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungenrewardRefTable : AssetTable
{
    public List<DungenrewardRef> infoList = new List<DungenrewardRef>();
}
[System.Serializable]
public class DungenrewardRef
{
    public int id;
    public int time;
    public int itemid;
    public int itemnum;
}
