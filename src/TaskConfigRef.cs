/*
 * Stores a TaskConfigRef's steps in a list and builds a lookup keyed by each step's step field.
 * InitData fills stepDic from stepList, and GetTaskStepRef reads only the dictionary, so InitData
 * has to run before any lookup. TaskNpcQuestRef and TaskConditionRef are standalone records that
 * this class does not use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TaskConfigRefTable : AssetTable
{
    public List<TaskConfigRef> infoList = new List<TaskConfigRef>();
}

[Serializable]
public class TaskConfigRef
{
    public int id;
    public int task;
    public List<TaskStepRef> stepList = new List<TaskStepRef>();
    /// <summary>
    /// Starts empty, and only InitData adds entries to it.
    /// </summary>
    protected Dictionary<int, TaskStepRef> stepDic = new Dictionary<int, TaskStepRef>();

    public void InitData()
    {
        foreach (TaskStepRef stepRef in stepList)
        {
            // A later step with the same step value replaces the earlier one. For example, steps
            // 1, 3, 3 leave two keys, with key 3 mapped to the last of them.
            stepDic[stepRef.step] = stepRef;
        }
    }

    /// <summary>
    /// Returns null for a missing step, including every call made before InitData.
    /// </summary>
    public TaskStepRef GetTaskStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}

[Serializable]
public class TaskNpcQuestRef
{
    public int npcID;
    public string npcHeadIconName;
    public string text;
}

[Serializable]
public class TaskConditionRef
{
    /// <summary>
    /// sort is typed as the TaskConditionType enum, while data and number are raw ints.
    /// </summary>
    public TaskConditionType sort;
    public int data;
    public int number;
}
