/*
 * Config table for 寻宝点: rows with a name, quality, scene id, a Vector3 coordinate, reward box id
 * and an initially empty enemyGroupList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArcheologyPointRefTable : AssetTable
{
    public List<ArcheologyPointRef> infoList = new List<ArcheologyPointRef>();
}

//寻宝点
[Serializable]
public class ArcheologyPointRef
{
    public int id;
    public string name;
    public int quality;
    public int sceneId;
    public Vector3 coordinate;
    public int rewardBoxId;
    public List<int> enemyGroupList = new List<int>();
}
