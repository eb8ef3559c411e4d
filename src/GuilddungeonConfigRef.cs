/*
 * Table asset of guild dungeon configs, each with scene, level, two reward ids, time and cd,
 * display name, text and picture, num, power and reward ids to show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuilddungeonConfigRefTable : AssetTable
{
    public List<GuilddungeonConfigRef> infoList = new List<GuilddungeonConfigRef>();
}
[Serializable]
public class GuilddungeonConfigRef
{
    public int id;
    public int scene;
    public int lev;
    public int rewardOne;
    public int rewardTwo;
    public int time;
    public int cd;
    public string name;
    public string des;
    public string pic;
    public int num;
    public int power;
    public List<int> rewardShowList = new List<int>();
}
