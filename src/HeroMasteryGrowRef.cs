using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroMasteryGrowRefTable : AssetTable
{
    public List<HeroMasteryGrowRef> infoList = new List<HeroMasteryGrowRef>();
}
[Serializable]
public class HeroMasteryGrowStepRef
{
    public int id;
    public int lvl;
    public float propup;
    public float gs;
    public string text;
    /// <summary>
    /// medi and reset are separate item and count lists, each created empty.
    /// </summary>
    public List<EntourageMasteryProp> medi = new List<EntourageMasteryProp>();
    public List<EntourageMasteryProp> reset = new List<EntourageMasteryProp>();
}
[Serializable]
public class EntourageMasteryProp
{
    public int itemID;
    public int itemNum;
}
