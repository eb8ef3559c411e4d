/*
 * Asset table of rows giving, for a scene id and stage number, a world point and a text string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DunGeonStageRefTable : AssetTable
{
    public List<DunGeonStageRef> infoList = new List<DunGeonStageRef>();
}

//副本阶段
[Serializable]
public class DunGeonStageRef
{
    public int sceneId;
    public int stage;
    public Vector3 point;
    public string text;
}
