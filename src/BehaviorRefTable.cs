/*
 * Config rows that place a behavior of a given BehaviorType at a scene position for a camp, with
 * an NPC and two system ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class BehaviorRefTable : AssetTable
{
    public List<BehaviorRef> infoList = new List<BehaviorRef>();
}

[System.Serializable]
public class BehaviorRef
{
    public int          id;
    public int          camp;
    public int          scene;
    public Vector3      pos;
    public int          npcId;
    public int          sysId1;
    public int          sysId2;
    public BehaviorType type;
}
