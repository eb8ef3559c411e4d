/*
 * Base component for scene objects that tracks the object's server id, type and current sector.
 * Create builds and registers one, and each LateUpdate recomputes the sector from the position and
 * raises onSectorChanged when it differs.
 */
using System;
using UnityEngine;

/// <summary>
/// 场景里可交互的物体（角色、掉落、场景物件、传送点……）：服务器id、类型、所在格子。
/// </summary>
public class InteractiveObject : MonoBehaviour
{
    [NonSerialized]
    public ulong id;
    [NonSerialized]
    public ObjectType typeID = ObjectType.Unknown;
    /// <summary>模型还没加载好（只是占位物体）</summary>
    protected bool isDummy_ = false;
    public Sector curSector;
    /// <summary>所在格子变化(旧格子,新格子)</summary>
    public Action<Sector, Sector> onSectorChanged;
    protected bool isShow = true;

    public bool isDummy
    {
        get { return isDummy_; }
    }

    /// <summary>
    /// 建一个场景物体（名字为类型[id]），放在 _pos，登记到当前阶段
    /// </summary>
    public static T Create<T>(ulong _id, Vector3 _pos) where T : InteractiveObject
    {
        GameObject obj = new GameObject(typeof(T).Name + "[" + _id + "]");
        T thing = obj.AddComponent<T>();
        thing.id = _id;
        obj.transform.position = _pos;
        // Setting the sector here means the first UpdateSector sees no change unless the object
        // has moved.
        thing.curSector = Sector.FromPosition(_pos);
        // Registration is skipped when no game stage is active.
        if (GameCenter.curGameStage != null) GameCenter.curGameStage.AddObject(thing);
        return thing;
    }

    /// <summary>
    /// 被点击交互时的音效
    /// </summary>
    public virtual void InteractionSound()
    {
    }

    public virtual void Show()
    {
        Show(true);
    }

    public virtual void Show(bool _show)
    {
        isShow = _show;
    }

    /// <summary>
    /// LateUpdate runs after the frame's Update calls, so the sector reflects where the object
    /// ended the frame.
    /// </summary>
    protected void LateUpdate()
    {
        UpdateSector();
    }

    /// <summary>
    /// 根据当前位置刷新所在格子，变化时通知
    /// </summary>
    public void UpdateSector()
    {
        if (transform == null) return;
        Sector sector = Sector.FromPosition(transform.position);
        if (sector.SameAs(curSector)) return;
        Sector old = curSector;
        curSector = sector;
        // Listeners get the old sector first, then the new one.
        if (onSectorChanged != null) onSectorChanged(old, sector);
    }
}
