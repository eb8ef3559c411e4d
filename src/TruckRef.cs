/*
 * Declares an AssetTable of TruckRef rows, each holding scene, monster and reward ids together
 * with start, end and intermediate road positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TruckRefTable : AssetTable
{
    public List<TruckRef> infoList = new List<TruckRef>();
}

[Serializable]
public class TruckRef
{
    public int id;
    public string truckName;
    public string pic;
    public int sceneId;
    public int monsterId;
    public int camp;
    public int depositItemId;
    public int number;
    public int taskid;
    public int killreward;
    public int assistsreward;
    public int targetScene;
    /// <summary>
    /// startPoint and endPoint are Vector3 values that default to the origin when unset.
    /// </summary>
    public Vector3 startPoint;
    public Vector3 endPoint;
    public int activitieId;
    public int npcId;
    /// <summary>
    /// roadPoint starts empty, and nothing here checks its order or links it to startPoint and
    /// endPoint.
    /// </summary>
    public List<Vector3> roadPoint = new List<Vector3>();
    public List<int> bubbleID = new List<int>();
}
