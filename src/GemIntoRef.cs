/*
 * Two groups of serializable rows: GemIntoPropRef rows with an item, consume count, sort and
 * TagProp pairs, chained through nextId, and GemIntoRef rows stored in GemIntoRefTable that hold a
 * hole count, unlock picture, descriptions and needed item ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region 角色镶孔
[Serializable]
public class GemIntoPropRef
{
    public int id;
    public int itemId;
    public int isUp;
    public int consuemNum;
    public int nextId;
    public int sort;
    public List<TagProp> propTagList = new List<TagProp>();
}

[Serializable]
public class TagProp
{
    public int tagPropOne;
    public int tagPropTwo;
}
#endregion


public class GemIntoRefTable : AssetTable
{
    public List<GemIntoRef> infoList = new List<GemIntoRef>();
}
[Serializable]
public class GemIntoRef
{
    public int id;
    public int holes;
    public string unLockpic;
    public List<string> des = new List<string>();
    public List<int> needItemList = new List<int>();
}
