/*
 * Stores a TimeLimitSwitchRef's step entries and builds a lookup keyed by each entry's type field.
 * InitData fills stepDic from stepList, and GetTimeLimitSwitchStepRef reads only the dictionary.
 * Lookups therefore return null until InitData has run. The sort field on each entry plays no part
 * in the key.
 */
using System;
using System.Collections.Generic;


public class TimeLimitSwitchRefTable : AssetTable
{
    public List<TimeLimitSwitchRef> infoList = new List<TimeLimitSwitchRef>();
}

[Serializable]
public class TimeLimitSwitchRef
{
    public int sort;
    public List<TimeLimitSwitchStepRef> stepList = new List<TimeLimitSwitchStepRef>();
    /// <summary>
    /// Starts empty, and only InitData writes to it.
    /// </summary>
    protected Dictionary<int, TimeLimitSwitchStepRef> stepDic = new Dictionary<int, TimeLimitSwitchStepRef>();

    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // Entries sharing a type collapse to the last one: types 1, 2, 1 leave key 1 pointing
            // at the third entry.
            stepDic[stepList[i].type] = stepList[i];
        }
    }

    /// <summary>
    /// Returns null when no entry has the given type.
    /// </summary>
    public TimeLimitSwitchStepRef GetTimeLimitSwitchStepRef(int _type)
    {
        if (stepDic.ContainsKey(_type))
        {
            return stepDic[_type];
        }
        return null;
    }
}

[Serializable]
public class TimeLimitSwitchStepRef
{
    /// <summary>
    /// This sort is separate from the parent's sort, and InitData does not compare the two.
    /// </summary>
    public int sort;
    public int type;
    public int timesOne;
    public int timesTen;
}
