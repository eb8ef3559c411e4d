/*
 * Wraps an ActorData (sc) and turns writes to it into events. UpdateBaseValue and
 * UpdatePropertyValue store the value and then raise OnBaseUpdate or OnPropertyUpdate; a CurHP
 * write also updates the alive flag first. The displayed equipment is rebuilt by copying the
 * defaults and then overlaying the given items by slot, followed by OnEquipUpdate. Buffs are kept
 * in an FDictionary keyed by buff type ID, with an event on add and remove. Getters read through
 * to sc and return 0, empty or default values when sc is null or the tag is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色的实体数据（逻辑层）：持有服务器数据 sc，数值变化时通知 OnBaseUpdate/OnPropertyUpdate/OnBuffUpdate。
/// 各种角色（玩家、怪物、NPC、随从、宠物、坐骑）的信息类都从这里派生。
/// </summary>
public class ActorInfo
{
    /// <summary>服务器数据</summary>
    protected ActorData sc;
    protected ObjectType actorType = ObjectType.Unknown;
    /// <summary>当前显示的装备（按部位）</summary>
    protected Dictionary<EquipSlot, EquipmentInfo> curShowDictionary = new Dictionary<EquipSlot, EquipmentInfo>();
    /// <summary>默认装备（没穿时显示）</summary>
    protected Dictionary<EquipSlot, EquipmentInfo> defaultDictionary = new Dictionary<EquipSlot, EquipmentInfo>();
    /// <summary>身上的buff，key为buff id，value为BuffInfo</summary>
    protected FDictionary buffList = new FDictionary();
    /// <summary>
    /// Starts true and changes only through UpdateAlive.
    /// </summary>
    protected bool isAlive = true;

    /// <summary>基础数值变化(标签,新值,是否来自初始化)</summary>
    public Action<ActorBaseTag, int, bool> OnBaseUpdate;
    /// <summary>战斗属性变化(标签,新值,是否来自初始化)</summary>
    public Action<ActorPropertyTag, int, bool> OnPropertyUpdate;
    /// <summary>buff变化(buff id,是否添加)</summary>
    public Action<int, bool> OnBuffUpdate;
    /// <summary>外观(装备)变化</summary>
    public Action OnEquipUpdate;
    /// <summary>生死变化</summary>
    public Action<bool> OnAliveStateUpdate;

    public ActorInfo()
    {
    }

    /// <summary>
    /// 直接由数据生成（剧情角色等），_processData为true时立即根据数据生成外观
    /// </summary>
    public ActorInfo(ActorData _data, bool _processData)
    {
        sc = _data;
        if (_processData)
        {
            // When _processData is false, the displayed equipment stays empty until
            // ProcessServerData is called.
            ProcessServerData(sc);
        }
    }

    protected ActorData serverData
    {
        get { return sc; }
        set { sc = value; }
    }

    /// <summary>
    /// 根据服务器数据刷新外观：把装备类型表换成显示用的装备
    /// </summary>
    protected virtual void ProcessServerData(ActorData _data)
    {
        if (_data == null) return;
        // Each positive type ID becomes a PREVIEW EquipmentInfo; zero and negative IDs are
        // skipped.
        List<EquipmentInfo> list = new List<EquipmentInfo>();
        for (int i = 0; i < _data.equipTypeList.Count; i++)
        {
            if (_data.equipTypeList[i] > 0)
                list.Add(new EquipmentInfo(_data.equipTypeList[i], EquipmentBelongTo.PREVIEW));
        }
        UpadateEquipments(list);
    }

    /// <summary>
    /// 用新的装备列表替换显示装备，没有装备的部位用默认装备
    /// </summary>
    protected void UpadateEquipments(List<EquipmentInfo> _list)
    {
        // Defaults are copied first so any slot without an item shows its default. When the list
        // has two items for the same slot, the later one wins. A null list leaves only the
        // defaults.
        curShowDictionary.Clear();
        foreach (KeyValuePair<EquipSlot, EquipmentInfo> item in defaultDictionary)
        {
            curShowDictionary[item.Key] = item.Value;
        }
        if (_list != null)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null) curShowDictionary[_list[i].Slot] = _list[i];
            }
        }
        if (OnEquipUpdate != null) OnEquipUpdate();
    }

    protected int GetBaseValue(ActorBaseTag _tag)
    {
        int val;
        // Returns 0 when there is no data or the tag has never been set.
        return (sc != null && sc.baseValueDic.TryGetValue(_tag, out val)) ? val : 0;
    }

    protected int GetPropertyValue(ActorPropertyTag _tag)
    {
        int val;
        return (sc != null && sc.propertyValueDic.TryGetValue(_tag, out val)) ? val : 0;
    }

    /// <summary>
    /// 更新一个基础数值并通知
    /// </summary>
    public virtual void UpdateBaseValue(ActorBaseTag _tag, int _value, bool _fromInit = false)
    {
        // Without data the write is dropped and no event is raised.
        if (sc == null) return;
        sc.baseValueDic[_tag] = _value;
        // The alive event fires before the base event. For example, writing CurHP 0 calls
        // UpdateAlive(false); writing 0 again raises no second alive event.
        if (_tag == ActorBaseTag.CurHP) UpdateAlive(_value > 0);
        if (OnBaseUpdate != null) OnBaseUpdate(_tag, _value, _fromInit);
    }

    /// <summary>
    /// 更新一个战斗属性并通知
    /// </summary>
    public virtual void UpdatePropertyValue(ActorPropertyTag _tag, int _value, bool _fromInit = false)
    {
        if (sc == null) return;
        sc.propertyValueDic[_tag] = _value;
        if (OnPropertyUpdate != null) OnPropertyUpdate(_tag, _value, _fromInit);
    }

    public void UpdateAlive(bool _alive)
    {
        // Repeated values are ignored, so OnAliveStateUpdate fires only on a real change.
        if (isAlive == _alive) return;
        isAlive = _alive;
        if (OnAliveStateUpdate != null) OnAliveStateUpdate(_alive);
    }

    public BuffInfo GetBuffInfo(int _id)
    {
        // Returns null for an unknown ID or a stored value that is not a BuffInfo.
        return buffList.ContainsKey(_id) ? buffList[_id] as BuffInfo : null;
    }

    /// <summary>
    /// 加上(或刷新)一个buff并通知
    /// </summary>
    public void UpdateBuff(BuffInfo _buff)
    {
        // A buff with the same type ID replaces the old one and still raises the event with true.
        buffList[_buff.BuffTypeID] = _buff;
        if (OnBuffUpdate != null) OnBuffUpdate(_buff.BuffTypeID, true);
    }

    public void RemoveBuff(int _id)
    {
        // Unknown IDs are ignored and raise no event.
        if (!buffList.ContainsKey(_id)) return;
        buffList.Remove(_id);
        if (OnBuffUpdate != null) OnBuffUpdate(_id, false);
    }

    /// <summary>
    /// 清掉身上所有buff（逐个通知移除）
    /// </summary>
    public virtual void CleanBuff()
    {
        // Keys are copied before Clear so each removed ID can still be reported. Handlers run
        // after the list is empty, and each key is cast to int.
        List<object> keys = new List<object>(buffList.Keys);
        buffList.Clear();
        if (OnBuffUpdate == null) return;
        for (int i = 0; i < keys.Count; i++) OnBuffUpdate((int)keys[i], false);
    }

    public FDictionary BuffList { get { return buffList; } }
    public ObjectType ActorType { get { return actorType; } }
    public ulong ServerInstanceID { get { return sc == null ? 0 : sc.serverInstanceID; } }
    public int Prof { get { return sc == null ? 0 : sc.prof; } }
    public int Camp { get { return sc == null ? 0 : sc.camp; } }
    public virtual string Name { get { return string.Empty; } }
    public virtual int Level { get { return GetBaseValue(ActorBaseTag.Level); } }
    public virtual int CurHP { get { return GetBaseValue(ActorBaseTag.CurHP); } }
    public virtual int MaxHP { get { return GetPropertyValue(ActorPropertyTag.HPLIMIT); } }
    /// <summary>有当前血量时按血量判断，否则按最后一次生死通知</summary>
    public bool IsAlive
    {
        get
        {
            int hp;
            // A stored CurHP overrides the flag. For example, HP 0 reports dead even if the last
            // alive event said alive.
            if (sc != null && sc.baseValueDic.TryGetValue(ActorBaseTag.CurHP, out hp)) return hp > 0;
            return isAlive;
        }
    }
    public int MagicId { get { return sc == null ? 0 : sc.magicId; } }
    public Vector3 ServerPos { get { return sc == null ? Vector3.zero : new Vector3(sc.startPosX, sc.startPosY, sc.startPosZ); } }
    public virtual float ModelScale { get { return 1f; } }
    /// <summary>移动动画的基础速度（动画以该速度播放时为1倍速）</summary>
    public virtual float AnimationMoveSpeedBase { get { return 4f; } }
    /// <summary>移动速度（属性表里按百分之一存）</summary>
    public virtual float StaticSpeed { get { int spd = GetPropertyValue(ActorPropertyTag.MOVESPD); return spd > 0 ? spd / 100f : AnimationMoveSpeedBase; } }
    public Dictionary<EquipSlot, EquipmentInfo> CurShowDictionary { get { return curShowDictionary; } }
    public Dictionary<EquipSlot, EquipmentInfo> DefaultDictionary { get { return defaultDictionary; } }
    /// <summary>阵营雕像（只有其他玩家的数据会是）</summary>
    public virtual bool IsCampModel { get { return false; } }
    /// <summary>
    /// Without data this returns a new empty dictionary on each read, so writes to it are lost.
    /// </summary>
    public Dictionary<ActorPropertyTag, int> PropertyValueDic { get { return sc == null ? new Dictionary<ActorPropertyTag, int>() : sc.propertyValueDic; } }
}
