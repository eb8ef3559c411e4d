using UnityEngine;
public class PlayerBase : SmartActor
{
}
