/*
 * Ladder rank reward table asset; each row pairs a rank value with a reward id and description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 天梯排名
/// </summary>
public class HighLadderRankRewardRefTable : AssetTable
{
    public List<HighLadderRankRewardRef> infoList = new List<HighLadderRankRewardRef>();
}
/// <summary>
/// 天梯排名
/// </summary>
[Serializable]
public class HighLadderRankRewardRef
{
    public int id;
    public string des;
    public int reward;
    public int rank;
}
