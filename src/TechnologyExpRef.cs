/*
 * Holds the per-level steps for one technologyId and builds a lookup keyed by each step's level
 * field. InitData copies stepList into stepDic, and GetMasteryStepRef reads only stepDic, so
 * InitData must run first. Before then every lookup returns null.
 */
using System; 
using System.Collections.Generic;

public class TechnologyExpRefTable : AssetTable
{
    public List<TechnologyExpRef> infoList = new List<TechnologyExpRef>();
}

[Serializable]
public class TechnologyExpRef
{
    public int technologyId;
    public List<TechnologyStepRef> stepList = new List<TechnologyStepRef>();
    /// <summary>
    /// Populated only by InitData, and entries removed from stepList later are not removed from
    /// here.
    /// </summary>
    protected Dictionary<int, TechnologyStepRef> stepDic = new Dictionary<int, TechnologyStepRef>();

    public void InitData()
    {
        foreach (TechnologyStepRef stepRef in stepList)
        {
            // Duplicate levels overwrite without an error, so the last matching step in list order
            // wins.
            stepDic[stepRef.level] = stepRef;
        }
    }

    /// <summary>
    /// The parameter is matched against level, despite being named _step.
    /// </summary>
    public TechnologyStepRef GetMasteryStepRef(int _step)
    {
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }
}
