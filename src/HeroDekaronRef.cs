/*
 * Table asset of hero trial data. Each HeroDekaron keeps serialized steps and a level-keyed lookup
 * filled by InitData; each step lists hero and fetter entries, pairing a monster id with an award
 * id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroDekaronRefTable : AssetTable
{
    public List<HeroDekaron> infoList = new List<HeroDekaron>();
}
[Serializable]
public class HeroDekaron
{
    public int id;
    public List<HeroDekaronRef> stepList = new List<HeroDekaronRef>();
    protected Dictionary<int, HeroDekaronRef> stepDic = new Dictionary<int, HeroDekaronRef>();
    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Keyed by level, so a later step with a repeated level replaces the earlier one.
            stepDic[stepList[i].level] = stepList[i];
        }
    }

    /// <summary>
    /// Looks up by level, the key InitData used; returns null before InitData runs or for a missing
    /// level.
    /// </summary>
    public HeroDekaronRef GetTrialsDiffStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}
[Serializable]
public class HeroDekaronRef
{
    public int id;
    public int level;
    public List<HeroDekaronProp> heroList = new List<HeroDekaronProp>();
    public List<HeroDekaronProp> fettersList = new List<HeroDekaronProp>();
}
[Serializable]
public class HeroDekaronProp
{
    public int monsterid;
    public int awardid;
}
