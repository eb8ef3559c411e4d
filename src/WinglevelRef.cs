/*
 * Serializable wing rows in WinglevelRefTable.infoList, each with an id, a list of names, two
 * model numbers and unLockLv.
 */
using System;
using System.Collections.Generic;

public class WinglevelRefTable : AssetTable
{
    public List<WinglevelRef> infoList = new List<WinglevelRef>();
}

//翅膀
[Serializable]
public class WinglevelRef
{
    public int id;
    public List<string> name = new List<string>();
    public int modelTwo;
    public int modelThree;
    public int unLockLv;
}
