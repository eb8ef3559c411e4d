/*
 * Serializable abyss config rows, collected in an AssetTable list: name, icon, map, monster level
 * text, experience level, scene ID and drop IDs to show.
 */
using System;
using System.Collections.Generic;

public class AbyssConfigRefTable : AssetTable
{
    public List<AbyssConfigRef> infoList = new List<AbyssConfigRef>();
}

//深渊配置
[Serializable]
public class AbyssConfigRef
{
    public int id;
    public string name;
    public string icon;
    public string map;
    public string monlv;
    public int explv;
    public int sceneid;
    public List<int> droplistShow = new List<int>();
}
