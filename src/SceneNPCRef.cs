using System;

//场景NPC
[Serializable]
public class SceneNPCRef
{
    public int id;
}
