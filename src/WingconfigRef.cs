/*
 * Serializable wing level rows kept in WingconfigRefTable.infoList; each row ties a level to its
 * exp, star name and pictures, item numbers and properties.
 */
using System;
using System.Collections.Generic;

public class WingconfigRefTable : AssetTable
{
    public List<WingconfigRef> infoList = new List<WingconfigRef>();
}

//翅膀等级
[Serializable]
public class WingconfigRef
{
    public int level;
    public int exp;
    public string starName;
    public List<string> starPic = new List<string>();
    public List<int> item = new List<int>();
    public List<PropertyProp> propertyList = new List<PropertyProp>();
}
