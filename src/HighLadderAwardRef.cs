/*
 * Ladder reward table asset; each row has a description, reward id, type and fragments count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 天梯奖励
/// </summary>
public class HighLadderRewardRefTable : AssetTable
{
    public List<HighLadderRewardRef> infoList = new List<HighLadderRewardRef>();
}
/// <summary>
/// 天梯奖励
/// </summary>
[Serializable]
public class HighLadderRewardRef
{
    public int id;
    public string des;
    public int reward;
    public int type;
    public int fragments;
}
