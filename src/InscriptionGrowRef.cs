/*
 * Table asset of inscription growth. Each InscriptionGrowRef groups steps under one grow id, and
 * InitData builds a level-keyed lookup that GetInscriptionGrowStepRef reads; a step gives a
 * multiple and the item count and coin needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InscriptionGrowRefTable : AssetTable
{
    public List<InscriptionGrowRef> infoList = new List<InscriptionGrowRef>();
}
[Serializable]
public class InscriptionGrowRef
{
    public int grow;
    public List<InscriptionGrowStepRef> stepList = new List<InscriptionGrowStepRef>();
    protected Dictionary<int, InscriptionGrowStepRef> stepDic = new Dictionary<int, InscriptionGrowStepRef>();
    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Keyed by level; a repeated level keeps the last step, and lookups before this runs
            // return null.
            stepDic[stepList[i].level] = stepList[i];
        }
    }

    public InscriptionGrowStepRef GetInscriptionGrowStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}
[Serializable]
public class InscriptionGrowStepRef
{
    public int grow;
    public int level;
    public float multiple;
    public int needItemNum;
    public int needCoin;
}
