/*
 * Declares an AssetTable of WarFightHelpRef rows, each holding an id, a boss name, a type, a
 * monster id and a position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarFightHelpRefTable : AssetTable
{
    public List<WarFightHelpRef> infoList = new List<WarFightHelpRef>();
}

[Serializable]
public class WarFightHelpRef
{
    public int id;
    public string bossName;
    public int type;
    public int monsterId;
    /// <summary>
    /// A Vector3 value that defaults to (0,0,0) when unset.
    /// </summary>
    public Vector3 point;
}
