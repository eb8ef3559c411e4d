using UnityEngine;
public class Monster : SmartActor
{
}
