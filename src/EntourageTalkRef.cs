using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageTalkRefTable : AssetTable
{
    public List<EntourageTalkRef> infoList = new List<EntourageTalkRef>();
}
/// <summary>
/// Talk step row. bubbleIdGroup starts empty, so it is never null when built in code.
/// </summary>
[Serializable]
public class EntourageTalkStepRef
{
    public int entourageId;
    public int intervalTime;
    public EntourageTalkType talkType;
    public List<int> bubbleIdGroup = new List<int>();
}
