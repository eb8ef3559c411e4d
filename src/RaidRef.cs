/*
 * Serializable config row pairing a raid id with a scene id.
 */
using System;

//扫荡
[Serializable]
public class RaidRef
{
    public int id;
    public int sceneID;
}
