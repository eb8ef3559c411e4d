using System.Collections.Generic;
using UnityEngine;

public class EntourageRefTable : AssetTable
{
	public List<EntourageRef> infoList = new List<EntourageRef>();
}
/// <summary>
/// Pairs a property tag with its growsValue. This is plain serialized data with no logic.
/// </summary>
[System.Serializable]
public class EntourageProp
{
    public ActorPropertyTag tag;
    public int growsValue;
}
