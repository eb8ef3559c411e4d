/*
 * Serializable rows kept in YuanGodRefTable.infoList, one per lv. Each row holds a Unity Color, a
 * list of Vector2 positions, level and exp needs, and current and next property lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YuanGodRefTable : AssetTable
{
    public List<YuanGodRef> infoList = new List<YuanGodRef>();
}

//元神
[Serializable]
public class YuanGodRef
{
    public int lv;
    public string godName;
    public string pic;
    public Color color;
    public int colorId;
    public int needLv;
    public int needMaxExp;
    public List<Vector2> posList = new List<Vector2>();
    public List<PropertyProp> propList = new List<PropertyProp>();
    public List<PropertyProp> nextAddPropList = new List<PropertyProp>();
}
