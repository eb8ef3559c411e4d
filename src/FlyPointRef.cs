/*
 * Table asset of fly points, each linking a position in one scene to a position in a target scene,
 * with level, direction, camp and display data.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlyPointRefTable : AssetTable
{
    public List<FlyPointRef> infoList = new List<FlyPointRef>();
}

[System.Serializable]
public class FlyPointRef
{
    public int id;
    public int scene;
    /// <summary>
    /// Non-public and without SerializeField, so Unity serialization does not store x, y and z;
    /// targetX, targetY and targetZ below are treated the same way.
    /// </summary>
    protected int x;
    protected int y;
    protected int z;
    public Vector3 sceneVector;
    public FlyPointSort sort;
    public int targetScene;
    protected int targetX;
    protected int targetY;
    protected int targetZ;
    public Vector3 targetVector;
    public int needLv;
    public int direction;
    public string name;
    public string desName;
    public string resourceModel;
    public string mapmark;
    public int camp;
}
