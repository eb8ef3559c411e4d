/*
 * Declares an AssetTable of TreasuresActiveRef rows, each made of an id and one string.
 */
using System;
using System.Collections.Generic;

public class TreasuresActiveRefTable : AssetTable
{
    public List<TreasuresActiveRef> infoList = new List<TreasuresActiveRef>();
}

[Serializable]
public class TreasuresActiveRef
{
    public int id;
    public string test;
}
