/*
 * Config table for 大地图: BigMapRefTable lists BigMapRef rows of a name and int fields.
 */
using System;
using System.Collections.Generic;

public class BigMapRefTable : AssetTable
{
    public List<BigMapRef> infoList = new List<BigMapRef>();
}

//大地图
[Serializable]
public class BigMapRef
{
    public int id;
    public string name;
    public int targetScene;
    public int unlockValue;
    public int celeportCast;
}
