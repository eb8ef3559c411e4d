using UnityEngine;
public class PlayerBaseInfo : ActorInfo
{
}
