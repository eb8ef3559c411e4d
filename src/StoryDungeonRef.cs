/*
 * Declares an AssetTable of StoryDungeonRef rows, each holding normal and hard level ids, their
 * amounts, one consume cost and opening conditions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class StoryDungeonRefTable : AssetTable
{
    public List<StoryDungeonRef> infoList = new List<StoryDungeonRef>();

}

[Serializable]
public class StoryDungeonRef
{
    public int id;
    public string name;
    public string icon;
    public int normalLev;
    public int hardLev;
    public int consume;
    public int normalamount;
    public int hardamount;
    /// <summary>
    /// opentask and opentaskstep are two separate ints that together name a task and one of its
    /// steps.
    /// </summary>
    public int opentask;
    public int opentaskstep;
    /// <summary>
    /// hardopenlevel is stored apart from the normal and hard level ids.
    /// </summary>
    public int hardopenlevel;
}
