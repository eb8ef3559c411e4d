/*
 * Table asset of star reward rows, each tied to an achievement id with a reward id and
 * description.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroStarRewardRefTable : AssetTable
{
    public List<HeroStarRewardRef> infoList = new List<HeroStarRewardRef>();
}
[System.Serializable]
public class HeroStarRewardRef
{
    public int id;
    public int attachAchievement;
    public int reward;
    public string des;
}
