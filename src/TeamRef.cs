/*
 * Declares an AssetTable of TeamRef rows, each made of an id, a description and a count.
 */
using System;
using System.Collections.Generic;

public class TeamRefTable : AssetTable
{
    public List<TeamRef> infoList = new List<TeamRef>();
}

[Serializable]
public class TeamRef
{
    public int id;
    public string des;
    public int num;
}
