/*
 * A scene drop object that tags itself as ObjectType.DropItem in Awake and exposes its quality and
 * resource flag read-only.
 */
using UnityEngine;

/// <summary>
/// 场景里的掉落物：可以被主角或宠物拾取。
/// </summary>
public class DropItem : InteractiveObject
{
    /// <summary>品质、是否资源（金币等，背包满也能捡）</summary>
    public int quality;
    public bool isResource;

    public int Quality { get { return quality; } }
    public bool IsReource { get { return isResource; } }

    protected void Awake()
    {
        typeID = ObjectType.DropItem;
    }
}
