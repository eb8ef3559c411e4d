using UnityEngine;
public class NPCInfo : ActorInfo
{
}
