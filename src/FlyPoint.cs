using UnityEngine;
public class FlyPoint : InteractiveObject
{
}
