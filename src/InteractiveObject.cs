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
        if (onSectorChanged != null) onSectorChanged(old, sector);
    }
}
