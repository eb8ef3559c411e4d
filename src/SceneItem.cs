using UnityEngine;
public class SceneItem : InteractiveObject
{
}
