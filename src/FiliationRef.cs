/*
 * Table asset of filiation rows, each linking an entourage to a target entourage with a display
 * name and maxLevel.
 */
using System.Collections.Generic;
using UnityEngine;

public class FiliationRefTable : AssetTable
{
    public List<FiliationRef> infoList = new List<FiliationRef>();
}

/// <summary>
/// 羁绊
/// </summary>
[System.Serializable]
public class FiliationRef
{
    public int id;
    public string friendlyName;
    public int entourageId;
    public int targetEntourageId;
    public int maxLevel;
}
