/*
 * Scene object that tags itself as ObjectType.SceneItem in Awake and exposes its touchType, which
 * is NONE by default.
 */
using UnityEngine;

/// <summary>
/// 场景物件（采集物、机关、触发区……）。
/// </summary>
public class SceneItem : InteractiveObject
{
    public TouchType touchType = TouchType.NONE;

    public TouchType IsTouchType { get { return touchType; } }

    protected void Awake()
    {
        typeID = ObjectType.SceneItem;
    }
}
