/*
 * Config table for 属性类型: AttributeTypeRefTable lists AttributeTypeRef rows, each holding int
 * fields and one string.
 */
using System;
using System.Collections.Generic;

public class AttributeTypeRefTable : AssetTable
{
    public List<AttributeTypeRef> infoList = new List<AttributeTypeRef>();
}

//属性类型
[Serializable]
public class AttributeTypeRef
{
    public int id;
    public string stats;
    public int propType;
    public int index;
    public int weight;
    public int gs;
}
