/*
 * Asset table whose rows each carry only an integer id.
 */
using System;
using System.Collections.Generic;

public class DrawRefTable : AssetTable
{
    public List<DrawRef> infoList = new List<DrawRef>();
}

//抽奖
[Serializable]
public class DrawRef
{
    public int id;
}
