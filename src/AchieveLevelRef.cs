/*
 * Serializable achievement-level rows, collected in an AssetTable list: level, name, icon, point
 * value and the properties granted at that level.
 */
using System;
using System.Collections.Generic;

public class AchieveLevelRefTable : AssetTable
{
    public List<AchieveLevelRef> infoList = new List<AchieveLevelRef>();
}

//成就等级
[Serializable]
public class AchieveLevelRef
{
    public int level;
    public string achieveLevelName;
    public string achieveIcon;
    public int achievePoint;
    public List<EntourageProp> achieveProp = new List<EntourageProp>();
}
