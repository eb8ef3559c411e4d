using UnityEngine;
public class MonsterInfo : ActorInfo
{
}
