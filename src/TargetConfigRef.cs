/*
 * Keeps the steps of a TargetConfigRef in a serialized list and builds a lookup keyed by each
 * step's order field. InitData copies stepList into stepDic, and GetTargetStepRef reads only
 * stepDic. InitData must therefore run first, and again after stepList changes, or every lookup
 * returns null. TargetStepRef is the per-step record.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TargetConfigRefTable : AssetTable
{
    public List<TargetConfigRef> infoList = new List<TargetConfigRef>();
}

[Serializable]
public class TargetConfigRef
{
    public int days;
    public List<TargetStepRef> stepList = new List<TargetStepRef>();
    /// <summary>
    /// Filled only by InitData, and it is protected so callers must go through GetTargetStepRef.
    /// </summary>
    protected Dictionary<int, TargetStepRef> stepDic = new Dictionary<int, TargetStepRef>();

    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Assigning through the indexer means duplicate orders do not throw: with orders 1, 2,
            // 2 the key 2 ends up mapped to the third step. A null element in the list would throw
            // here.
            stepDic[stepList[i].order] = stepList[i];
        }
    }

    /// <summary>
    /// Returns null both for an unknown order and when InitData has not yet been called.
    /// </summary>
    public TargetStepRef GetTargetStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}

[Serializable]
public class TargetStepRef
{
    public int days;
    public int order;
    public int typeId;
    public int value1;
    public int val;
    public int npcId;
    public int sysId;
    public int sysIdTwo;
    public string targetName;
    public string text;
    public int id;
    /// <summary>
    /// ItemValue is a reference field that is not initialized here.
    /// </summary>
    public ItemValue rewardItem;
}
