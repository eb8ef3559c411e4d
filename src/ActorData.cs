using UnityEngine;
public class ActorData
{
}
