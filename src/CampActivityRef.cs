/*
 * Config table for 阵营活动: CampActivityRefTable lists CampActivityRef rows of five int fields.
 */
using System;
using System.Collections.Generic;

public class CampActivityRefTable : AssetTable
{
    public List<CampActivityRef> infoList = new List<CampActivityRef>();
}

//阵营活动
[Serializable]
public class CampActivityRef
{
    public int id;
    public int campId;
    public int type;
    public int sysId;
    public int npcId;
}
