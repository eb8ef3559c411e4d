using System;
using UnityEngine;

//场景NPC
[Serializable]
public class SceneNPCRef
{
    public int id;
    /// <summary> 在场景里站的位置 </summary>
    public Vector3 sceneVector;
}
