/*
 * Serializable step of a filiation level: property type and value, target level and star
 * requirements, upgrade item and count, and gs.
 */
using System;
using UnityEngine;

/// <summary>
/// 羁绊各个等级的细节
/// </summary>
[Serializable]
public class FiliationLevelStepRef
{
    public int filiationId;
    public int level;
    public int propType;
    public int propVal;
    public int requireTargetLevel;
    public int requireTargetStarNum;
    public int upgradeItemType;
    public int itemNum;
    public int gs;
}
