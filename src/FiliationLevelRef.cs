/*
 * Table asset of filiation level data. Each FiliationLevelRef keeps serialized steps and a
 * level-keyed lookup that InitData fills; GetFiliationLevelStepRef reads that lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FiliationLevelRefTable : AssetTable
{
    public List<FiliationLevelRef> infoList = new List<FiliationLevelRef>();
}
/// <summary>
/// 羁绊等级
/// </summary>
[Serializable]
public class FiliationLevelRef
{
    public int filiationId;
    public List<FiliationLevelStepRef> stepList = new List<FiliationLevelStepRef>();
    protected Dictionary<int, FiliationLevelStepRef> stepDic = new Dictionary<int, FiliationLevelStepRef>();
    public void InitData()
    {
        foreach (var v in stepList)
        {
            // Keyed by level; a later step with the same level overwrites an earlier one, and
            // calling InitData again rewrites the same keys.
            stepDic[v.level] = v;
        }
    }

    /// <summary>
    /// The argument is matched against step levels; returns null before InitData runs or when no
    /// step has that level.
    /// </summary>
    public FiliationLevelStepRef GetFiliationLevelStepRef(int _step)
    {
        if(stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}
