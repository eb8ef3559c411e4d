/*
 * Config table for 箭矢配置: rows holding only arrowId.
 */
using System;
using System.Collections.Generic;

public class ArrowRefTable : AssetTable
{
    public List<ArrowRef> infoList = new List<ArrowRef>();
}

//箭矢配置
[Serializable]
public class ArrowRef
{
    public int arrowId;
}
