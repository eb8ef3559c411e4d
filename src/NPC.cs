using UnityEngine;
public class NPC : SmartActor
{
}
