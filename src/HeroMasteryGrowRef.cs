/*
 * Table asset of hero mastery growth. Each HeroMasteryGrowRef holds steps per lvl and a lookup
 * filled by InitData; a step carries propup, gs, text and two item lists, medi and reset, whose
 * entries pair an item id with a count.
 */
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
    public List<EntourageMasteryProp> medi = new List<EntourageMasteryProp>();
    public List<EntourageMasteryProp> reset = new List<EntourageMasteryProp>();
}
[Serializable]
public class EntourageMasteryProp
{
    public int itemID;
    public int itemNum;
}

//随从熟练度成长，按等级取步骤
[Serializable]
public class HeroMasteryGrowRef
{
    public int id;
    public List<HeroMasteryGrowStepRef> stepList = new List<HeroMasteryGrowStepRef>();
    protected Dictionary<int, HeroMasteryGrowStepRef> stepDic = new Dictionary<int, HeroMasteryGrowStepRef>();

    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Keyed by lvl; duplicate levels keep only the last step in the list.
            stepDic[stepList[i].lvl] = stepList[i];
        }
    }

    /// <summary>
    /// Returns the step whose lvl equals _step, or null before InitData runs or when no step
    /// matches.
    /// </summary>
    public HeroMasteryGrowStepRef GetMasteryStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}
