/*
 * Table asset of entourage talk configs. Each EntourageTalkRef has a serialized list of steps and
 * a lookup by talk type that stays empty until InitData fills it from the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageTalkRefTable : AssetTable
{
    public List<EntourageTalkRef> infoList = new List<EntourageTalkRef>();
}
[Serializable]
public class EntourageTalkStepRef
{
    public int entourageId;
    public int intervalTime;
    public EntourageTalkType talkType;
    public List<int> bubbleIdGroup = new List<int>();
}

//随从对话，按对话类型取步骤
[Serializable]
public class EntourageTalkRef
{
    public int id;
    public List<EntourageTalkStepRef> stepList = new List<EntourageTalkStepRef>();
    protected Dictionary<EntourageTalkType, EntourageTalkStepRef> stepDic = new Dictionary<EntourageTalkType, EntourageTalkStepRef>();

    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Indexer assignment rather than Add: when two steps share a talk type the later one
            // replaces the earlier instead of throwing.
            stepDic[stepList[i].talkType] = stepList[i];
        }
    }

    /// <summary>
    /// Returns the step for the given talk type, or null before InitData runs or when no step has
    /// that type.
    /// </summary>
    public EntourageTalkStepRef GetEntourageTalkStepRef(EntourageTalkType _type)
    {
        if (stepDic.ContainsKey(_type))
        {
            return stepDic[_type];
        }
        return null;
    }
}
