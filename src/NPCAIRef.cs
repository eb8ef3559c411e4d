/*
 * Serializable config row placing an NPC type in a scene with a camp.
 */
using System;

//NPC AI
[Serializable]
public class NPCAIRef
{
    public int id;
    public int npcId;
    public int scene;
    public int camp;
}
