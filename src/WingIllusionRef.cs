/*
 * Serializable wing illusion rows kept in WingIllusionRefTable.infoList. Each row holds an id,
 * name, item and model numbers, maxLev, gs values, upgrade item counts, and base and upgrade
 * PropertyProp lists.
 */
using System;
using System.Collections.Generic;

public class WingIllusionRefTable : AssetTable
{
    public List<WingIllusionRef> infoList = new List<WingIllusionRef>();
}

//翅膀幻化
[Serializable]
public class WingIllusionRef
{
    public int id;
    public string name;
    public int item;
    public int model;
    public int maxLev;
    public int gs;
    public int upgradeGs;
    public int upgradeItem;
    public int baseUpGradeNum;
    public int addUpgradeNum;
    public List<PropertyProp> propertyList = new List<PropertyProp>();
    public List<PropertyProp> upGradePropList = new List<PropertyProp>();
}
