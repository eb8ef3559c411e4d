using UnityEngine;
public class SmartActorAnimFSM : ActorAnimFSM
{
}
