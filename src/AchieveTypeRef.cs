/*
 * Serializable rows that give each achievement type ID a name, collected in an AssetTable list.
 */
using System;
using System.Collections.Generic;

public class AchieveTypeRefTable : AssetTable
{
    public List<AchieveTypeRef> infoList = new List<AchieveTypeRef>();
}

//成就类型
[Serializable]
public class AchieveTypeRef
{
    public int id;
    public string achieveTypeName;
}
