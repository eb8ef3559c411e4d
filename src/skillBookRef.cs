using System;
using System.Collections.Generic;

public class skillBookRefTable : AssetTable
{
    public List<skillBookRef> infoList = new List<skillBookRef>();
}

//宠物技能书
[Serializable]
public class skillBookRef
{
    public int id;
    public int itemId;
    public int gs;
    public int composValue;
    public int nextComposValue;
    public List<skillbookprop> skillPropList = new List<skillbookprop>();
}
