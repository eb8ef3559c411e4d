using UnityEngine;
public class DropItem : InteractiveObject
{
}
