using UnityEngine;
public class SmartActor : Actor
{
}
