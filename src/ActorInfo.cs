using UnityEngine;
public class ActorInfo
{
}
