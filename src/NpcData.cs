/*
 * Declares NPC data with no state beyond what ActorData provides.
 */
using UnityEngine;

public class NpcData : ActorData
{
    public NpcData()
    {

    }
}
