/*
 * Config table for 奇遇: AdventureRefTable lists AdventureRef rows, each a serializable record of
 * int and string fields.
 */
using System;
using System.Collections.Generic;

public class AdventureRefTable : AssetTable
{
    public List<AdventureRef> infoList = new List<AdventureRef>();
}

//奇遇
[Serializable]
public class AdventureRef
{
    public int id;
    public int function;
    public string name;
    public string des;
    public string opendes;
    public string pic;
    public int instanceId;
    public int systemId;
    public int systemIdTwo;
}
