using UnityEngine;
public class Actor : InteractiveObject
{
}
