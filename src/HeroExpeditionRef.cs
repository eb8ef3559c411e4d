/*
 * Table asset of hero expedition tasks, each with level and star requirements, time, hero id,
 * number and float weights for hero count, star and level, rate and bonus.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroExpeditionRefTable : AssetTable
{
    public List<HeroExpeditionRef> infoList = new List<HeroExpeditionRef>();
}
[System.Serializable]
public class HeroExpeditionRef
{
    public int id;
    public string name;
    public int task_level;
    public int min_level;
    public int task_star;
    public int time;
    public int heroid;
    public int number;
    public float numberofHero;
    public float heroStar;
    public float heroLevel;
    public int rate;
    public int bonus;

    /// <summary>
    /// Each HeroReward pairs an item id with a count; the list starts empty.
    /// </summary>
    public List<HeroReward> reward = new List<HeroReward>();
}
[System.Serializable]
public class HeroReward
{
    public int itemId;
    public int itemNum;
}
