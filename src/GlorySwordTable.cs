/*
 * Table asset of per-level sword rows; each level lists its item, item count, price, gs and
 * property tags with base values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlorySwordTable : AssetTable
{
    public List<GlorySword> infoList = new List<GlorySword>(); 
}
/// <summary>
/// 荣耀的宝剑
/// </summary>
[Serializable]
public class GlorySword
{
    public int level;
    public int item;
    public int itemnum;
    public int price;
    public int gs;
    public List<GlorySwordProp> valList = new List<GlorySwordProp>();
}
[Serializable]
public class GlorySwordProp
{
    public ActorPropertyTag tag;
    public int baseValue;
}
