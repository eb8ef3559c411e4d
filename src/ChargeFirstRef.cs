/*
 * First-charge configuration: the table holds a list of rows, and each row pairs an id with
 * reward, entourage and text values.
 */
using System;
using System.Collections.Generic;

public class ChargeFirstRefTable : AssetTable
{
    public List<ChargeFirstRef> infoList = new List<ChargeFirstRef>();
}

//首充
[Serializable]
public class ChargeFirstRef
{
    public int id;
    public int reward;
    public int entourage;
    public string des;
}
