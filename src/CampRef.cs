/*
 * Config table for 阵营: CampRef rows of a camp id, name and description texts, two icon strings and
 * a buff id.
 */
using System;
using System.Collections.Generic;

public class CampRefTable : AssetTable
{
    public List<CampRef> infoList = new List<CampRef>();
}

//阵营
[Serializable]
public class CampRef
{
    public int campId;
    public string campName;
    public string campDes;
    public string campBigIcon;
    public string campSmallIcon;
    public int campBuffId;
}
