/*
 * Holds each trial's difficulty steps and builds a lookup keyed by diffID, not by the step's own
 * Id. InitData copies stepList into stepDic, and GetTrialsDiffStepRef reads only stepDic, so
 * InitData has to be called first. TrialsDiffStepRef carries the per-difficulty data, including
 * dungeonId and diffOpenLev.
 */
using System;
using System.Collections.Generic;

public class TrialsDiffRefTable : AssetTable
{
    public List<TrialsDiffRef> infoList = new List<TrialsDiffRef>();
}

[Serializable]
public class TrialsDiffStepRef
{
    /// <summary>
    /// Id identifies the step row, whereas the lookup uses diffID.
    /// </summary>
    public int Id;
    public int trialId;
    public int diffID;
    public string diffName;
    public string produceDesc;
    public int diffOpenLev;
    public int dungeonId;
    public string produceIcon;
    public int produceNum;
}

//试炼难度，按难度取步骤
[Serializable]
public class TrialsDiffRef
{
    public int id;
    public List<TrialsDiffStepRef> stepList = new List<TrialsDiffStepRef>();
    /// <summary>
    /// Empty until InitData runs.
    /// </summary>
    protected Dictionary<int, TrialsDiffStepRef> stepDic = new Dictionary<int, TrialsDiffStepRef>();

    public void InitData()
    {
        for (int i = 0; i < stepList.Count; i++)
        {
            // A repeated diffID keeps only the last step. For example, diffIDs 1, 2, 2 give two
            // keys, with 2 mapped to the third entry.
            stepDic[stepList[i].diffID] = stepList[i];
        }
    }

    /// <summary>
    /// Returns null for an unknown diffID or when the dictionary has not been filled.
    /// </summary>
    public TrialsDiffStepRef GetTrialsDiffStepRef(int _diffID)
    {
        if (stepDic.ContainsKey(_diffID))
        {
            return stepDic[_diffID];
        }
        return null;
    }
}
