/*
 * Holds the client-side state of one player's mount and resolves it against configuration tables.
 * The constructors and the Update overloads copy server data, either from a scene message, a
 * broadcast or a MountData, into the MountData held in the base field sc. Each of these paths then
 * calls ProcessEquipment, which rebuilds the equipment map, the upgrade flags, the bone effects
 * and the stat table. Cached config rows are re-resolved lazily whenever configID or curChangeId
 * moves. Owner and UI listeners are notified through UpdateMount and the Action fields. oldMountID
 * and oldChangeID carry change detection across calls.
 */
using System;
using st.net.NetBase;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家坐骑数据模块
/// </summary>
public class MountInfo : ActorInfo
{
    public MountInfo()
    {
        actorType = ObjectType.Mount;
    }

    /// <summary>
    /// Only stores the data; no config rows are resolved and ProcessEquipment is not run until a
    /// later Update.
    /// </summary>
    public MountInfo(MountData _actorData)
    {
        actorType = ObjectType.Mount;
        serverData = _actorData;
    }

    /// <summary>
    /// Complete initialisation: marks hasInited, builds a preview item from the mount's config
    /// item, registers with the owner, then derives equipment data.
    /// </summary>
    public MountInfo(MountData _actorData, PlayerBaseInfo _info)
    {
        actorType = ObjectType.Mount;
        hasInited = true;
        serverData = _actorData;
        ownerInfo = _info;
        // RefData resolves the config row for serverData.configID here, so serverData must be
        // assigned first.
        if (RefData != null)
        {
            previewItem = new EquipmentInfo(RefData.itemID, 1, EquipmentBelongTo.PREVIEW);//初始化预览用的物品信息
        }
        if (ownerInfo != null)
        {
            // The owner is told about the mount before ProcessEquipment runs, so at that moment
            // eqDic, boneEffectList and propDic still hold their earlier contents.
            ownerInfo.UpdateMount(this);
        }
        ProcessEquipment();
    }

    /// <summary>
    /// Builds a mount from a level and an equipment map supplied by the caller; the level is used
    /// directly as the mount config ID.
    /// </summary>
    public MountInfo(int level, int _itemID, Dictionary<MountEqPosition, MountequipRef> _eqDic, PlayerBaseInfo _info)
    {
        actorType = ObjectType.Mount;
        if (serverData == null) serverData = new MountData();
        MountRef _data = ConfigMng.Instance.GetMountRef(level);
        if (_data == null)
        {
            Debug.LogError("找不到id为 " + level + " 的坐骑数据配置，请检查坐骑表，策划：林岚");
            // An early return leaves configID, eqDic, refData and the owner unset, so later reads
            // fall back to their defaults.
            return;
        }
        serverData.configID = _data.mountId;

        // eqDic becomes the caller's dictionary instance, so any later ProcessEquipment call
        // clears and refills that same object.
        eqDic = _eqDic;
        refData = _data;
        ownerInfo = _info;

        // ItemID resolves through RefData, and refData was set just above with a mountId equal to
        // configID, so this compares against the base mount's item. A different item selects the
        // illusion model; an unknown illusion leaves AssetName unassigned.
        if (_itemID != ItemID)//如果是穿了坐骑幻化的衣服
        {
            MountIllusionRef illusion = ConfigMng.Instance.GetMountIllusionRefByItemID(_itemID);
            if (illusion != null)
            {
                illusionRefData = illusion;
                AssetName = illusion.mountModel;
            }
        }
        else
        {
            AssetName = refData.mountModel;
        }

        if (EqDic != null)
        {
            // Bone effects are appended without clearing first, and each effect is added only once
            // even if several equipment pieces list it.
            foreach (var item in EqDic.Values)
            {
                if (item == null) continue;
                EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(item.itemID);
                if (itemRef != null)
                {
                    for (int i = 0; i < itemRef.boneEffectList.Count; i++)
                    {
                        if (!boneEffectList.Contains(itemRef.boneEffectList[i]))
                        {
                            boneEffectList.Add(itemRef.boneEffectList[i]);
                        }
                    }
                }
                else
                {
                    Debug.LogError("找不到id为" + item.itemID + "的物品数据，请检查物品表，策划：钱坤");
                }
            }
        }
    }

    /// <summary>
    /// 从服务器获取的玩家身上的坐骑
    /// </summary>
    public MountInfo(scene_ply _msg, PlayerBaseInfo _belongto)
    {
        // Builds a mount from another player's scene data; eq1 to eq6 fill the six equipment slots
        // in the order saddle, horseShoe, head, armor, reins, foot.
        actorType = ObjectType.Mount;
        ownerInfo = _belongto;
        serverData = new MountData();
        serverData.configID = _msg.ride_type;
        serverData.saddle = (int)_msg.eq1;
        serverData.horseShoe = (int)_msg.eq2;
        serverData.head = (int)_msg.eq3;
        serverData.armor = (int)_msg.eq4;
        serverData.reins = (int)_msg.eq5;
        serverData.foot = (int)_msg.eq6;

        // The list order fixes the slot index that ProcessEquipment casts to MountEqPosition, so
        // index 0 is always the saddle.
        serverData.eqQualityList.Add(serverData.saddle);
        serverData.eqQualityList.Add(serverData.horseShoe);
        serverData.eqQualityList.Add(serverData.head);
        serverData.eqQualityList.Add(serverData.armor);
        serverData.eqQualityList.Add(serverData.reins);
        serverData.eqQualityList.Add(serverData.foot);

        serverData.curChangeId = _msg.currskin;
        // Only a ride_state of exactly 1 counts as riding; any other value means not riding.
        serverData.isRiding = _msg.ride_state == 1 ? true : false;

        if (OnRideStateUpdate != null)
        {
            OnRideStateUpdate(serverData.isRiding);
        }
        if (ownerInfo != null)
        {
            if (ownerInfo.OnMountRideStateUpdate != null)
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }
        else
        {
            Debug.LogError("坐骑的ownerInfo数据为空");
        }
        ProcessEquipment();
    }

    /// <summary>
    /// 只更新身体数据使用，不能用来更新装备
    /// </summary>
    public void UpdateOpcMount(MountData _actorData)
    {
        // Copies only the opc body and skin fields; equipment, ride state and events are left
        // alone, and ProcessEquipment is not called.
        serverData.opcMountID = _actorData.opcMountID;
        serverData.curChangeId = _actorData.curChangeId;
        serverData.opcSkinChangeList = _actorData.opcSkinChangeList;
        serverData.opcMountEquioList = _actorData.opcMountEquioList;
    }

    /// <summary>
    /// Refreshes the local player's mount from a scene message and decides whether the owner must
    /// rebuild the model or only hear about a ride-state change.
    /// </summary>
    public void Update(scene_ply _msg)//自己打开的界面用到的属性更新
    {
        // The previous ride state is saved before it is overwritten, so the final branch can tell
        // whether it flipped.
        bool isriding = serverData.isRiding;
        serverData.configID = _msg.ride_type;
        serverData.saddle = (int)_msg.eq1;
        serverData.horseShoe = (int)_msg.eq2;
        serverData.head = (int)_msg.eq3;
        serverData.armor = (int)_msg.eq4;
        serverData.reins = (int)_msg.eq5;
        serverData.foot = (int)_msg.eq6;

        // The list is cleared first so that it always holds exactly six entries; the EQONE to
        // EQSIX handlers index into it directly.
        serverData.eqQualityList.Clear();
        serverData.eqQualityList.Add(serverData.saddle);
        serverData.eqQualityList.Add(serverData.horseShoe);
        serverData.eqQualityList.Add(serverData.head);
        serverData.eqQualityList.Add(serverData.armor);
        serverData.eqQualityList.Add(serverData.reins);
        serverData.eqQualityList.Add(serverData.foot);

        serverData.curChangeId = _msg.currskin;
        // A skin ID of 0 means no skin. The IllusionRefData getter does not reset its cache in
        // that case, so the stale illusion row is dropped here.
        if (serverData.curChangeId == 0)
        {
            illusionRefData = null;
        }

        serverData.isRiding = _msg.ride_state == 1 ? true : false;

        // && binds tighter than ||, so either branch runs whenever configID differs from
        // oldMountID. oldChangeID starts at -1: on the first call with currskin 0, the first
        // branch fails but the second matches (0 >= 0 and 0 != -1), so the owner is always
        // refreshed once. Later, currskin 5 after 3 matches the first branch. Ride-state callbacks
        // fire only when neither branch ran.
        if (oldChangeID >= 0 && serverData.curChangeId != oldChangeID || oldMountID != serverData.configID)//只有变化时才会为1
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (oldChangeID < 0 && serverData.curChangeId >= 0 && serverData.curChangeId != oldChangeID || oldMountID != serverData.configID)//只有变化时才会为1
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (isriding != serverData.isRiding)
        {
            // Reached only when the mount and skin are unchanged, so a call that also changes the
            // model does not raise these callbacks.
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(serverData.isRiding);
            }
            if (ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }

        ProcessEquipment();
    }

    /// <summary>
    /// 使用服务器过来的其它玩家广播数据更新自己身上的坐骑数据
    /// </summary>
    public void Update(pt_broadcast_ride_info_e114 _msg)
    {
        bool isriding = serverData.isRiding;
        // Mount, equipment and skin fields are copied only while riding; a dismount broadcast
        // changes only isRiding and keeps the last known mount data.
        serverData.isRiding = _msg.ride_state == 1 ? true : false;//先判断是否在骑乘状态
        if (serverData.isRiding)
        {
            serverData.configID = (int)_msg.ride_type;
            // The broadcast treats the ride type as both config ID and level, so Level and
            // ConfigID stay equal on this path.
            serverData.baseValueDic[ActorBaseTag.Level] = (int)_msg.ride_type;

            serverData.saddle = (int)_msg.eq1;
            serverData.horseShoe = (int)_msg.eq2;
            serverData.head = (int)_msg.eq3;
            serverData.armor = (int)_msg.eq4;
            serverData.reins = (int)_msg.eq5;
            serverData.foot = (int)_msg.eq6;

            serverData.eqQualityList.Clear();
            serverData.eqQualityList.Add(serverData.saddle);
            serverData.eqQualityList.Add(serverData.horseShoe);
            serverData.eqQualityList.Add(serverData.head);
            serverData.eqQualityList.Add(serverData.armor);
            serverData.eqQualityList.Add(serverData.reins);
            serverData.eqQualityList.Add(serverData.foot);

            serverData.curChangeId = (int)_msg.currskin;
            if (serverData.curChangeId == 0)
            {
                illusionRefData = null;
            }
        }

        // The config row is re-resolved on every broadcast, even when not riding, so refData
        // always matches the current configID.
        refData = ConfigMng.Instance.GetMountRef(serverData.configID);
        if (refData == null)
        {
            Debug.LogError("找不到id为" + serverData.configID + "的坐骑数据，请检查坐骑表，策划：林岚");
        }

        // Same change detection as the scene-message overload: a changed configID, or a skin
        // differing from the last one seen, triggers UpdateMount. Otherwise, only a flipped ride
        // state fires the ride callbacks.
        if (oldChangeID >= 0 && serverData.curChangeId != oldChangeID || oldMountID != serverData.configID)//只有变化时才会变化
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (oldChangeID < 0 && serverData.curChangeId >= 0 && serverData.curChangeId != oldChangeID || oldMountID != serverData.configID)
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (isriding != serverData.isRiding)
        {
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(serverData.isRiding);
            }
            if (ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }

        ProcessEquipment();
    }

    /// <summary>
    /// Applies a full MountData from the server. Unlike the message overloads it compares against
    /// serverData itself rather than oldChangeID and oldMountID, and leaves both trackers
    /// untouched.
    /// </summary>
    public void Update(MountData _actorData)
    {
        serverData.saddle = _actorData.saddle;
        serverData.horseShoe = _actorData.horseShoe;
        serverData.head = _actorData.head;
        serverData.armor = _actorData.armor;
        serverData.reins = _actorData.reins;
        serverData.foot = _actorData.foot;
        serverData.eqQualityList.Clear();
        serverData.eqQualityList.Add(serverData.saddle);
        serverData.eqQualityList.Add(serverData.horseShoe);
        serverData.eqQualityList.Add(serverData.head);
        serverData.eqQualityList.Add(serverData.armor);
        serverData.eqQualityList.Add(serverData.reins);
        serverData.eqQualityList.Add(serverData.foot);

        // configID and curChangeId are only copied when one of them differs, and isRiding is
        // copied whenever it differs, so a single call can update the skin and the ride state
        // together.
        if (serverData.curChangeId != _actorData.curChangeId || serverData.configID != _actorData.configID)
        {
            serverData.curChangeId = _actorData.curChangeId;
            serverData.configID = _actorData.configID;//考虑幻化与坐骑改变
            if (serverData.curChangeId == 0)
            {
                illusionRefData = null;
            }
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        if (serverData.isRiding != _actorData.isRiding)
        {
            serverData.isRiding = _actorData.isRiding;
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(_actorData.isRiding);
            }
            if (ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)
            {
                ownerInfo.OnMountRideStateUpdate(_actorData.isRiding, true);
            }
        }
        ProcessEquipment();
        // Marks the mount initialised after the first full update; the constructors other than the
        // owner-aware one leave hasInited false.
        hasInited = true;
    }

    public void UpdateMountInfo(int _type, int _value)
    {
        // Handles a single property-change notification, where _type selects a MountPropChangeType
        // and _value carries the new value.
        if (serverData == null)
        {
            Debug.LogError("坐骑数据 serverData 为空，程序：孙浩");
            return;
        }
        MountPropChangeType tag = (MountPropChangeType)_type;
        switch (tag)
        {
            case MountPropChangeType.ID:
                // The previous config ID is saved before overwriting, so the next scene-message
                // Update sees oldMountID differ from configID and refreshes the owner's model.
                oldMountID = serverData.configID;
                serverData.configID = _value;
                serverData.baseValueDic[ActorBaseTag.Level] = _value;
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate(ActorBaseTag.Level, serverData.baseValueDic[ActorBaseTag.Level], false);
                }
                break;
            case MountPropChangeType.EXP:
                // Only the stat preview depends on experience, so EqPropSet is run instead of the
                // full ProcessEquipment.
                serverData.curExp = (ulong)_value;
                EqPropSet();
                if (OnBeFeeded != null)
                {
                    OnBeFeeded();
                }
                break;
            case MountPropChangeType.EQONE:
                // Writes by slot index. The list must already hold six entries, as left by the
                // constructors and updates, or the indexer throws ArgumentOutOfRangeException.
                serverData.eqQualityList[0] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(0);
                }
                break;
            case MountPropChangeType.EQTWO:
                serverData.eqQualityList[1] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(1);
                }
                break;
            case MountPropChangeType.EQTHREE:
                serverData.eqQualityList[2] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(2);
                }
                break;
            case MountPropChangeType.EQFOUR:
                serverData.eqQualityList[3] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(3);
                }
                break;
            case MountPropChangeType.EQFIVE:
                serverData.eqQualityList[4] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(4);
                }
                break;
            case MountPropChangeType.EQSIX:
                serverData.eqQualityList[5] = _value;
                ProcessEquipment();
                if (OnEqChangeEvent != null)
                {
                    OnEqChangeEvent(5);
                }
                break;
            case MountPropChangeType.RIDINGSTATE:
                serverData.isRiding = _value == 0 ? true : false;
                if (OnRideStateUpdate != null)
                {
                    OnRideStateUpdate(serverData.isRiding);
                }
                break;
            case MountPropChangeType.MOUNTCHANGE:
                // Records the prior skin as oldChangeID, so a later scene update carrying the new
                // skin counts as a change and rebuilds the owner's model.
                oldChangeID = serverData.curChangeId;
                serverData.curChangeId = _value;
                if (_value == 0)
                {
                    illusionRefData = null;
                }
                if (OnChange != null)
                {
                    OnChange();
                }
                break;
            case MountPropChangeType.CRITTIP:
                // Only forwards a crit notification to listeners; no data changes.
                if (OnFeedCritEvent != null)
                    OnFeedCritEvent();
                break;
            default:
                Debug.Log("未找到对应属性");
                break;
        }
    }

    /// <summary>
    /// 更新坐骑时装数据信息不用服务器更新可以直接更新数据
    /// </summary>
    /// <param name="_skinList"></param>
    public void UpdateMountSkin(List<r_skin> _skinList)
    {
        // Replaces the whole list reference without raising any event; nothing happens if
        // serverData is null.
        if (serverData != null)
        {
            serverData.skinChangeList = _skinList;
        }
    }
    #region 处理系统数值

    /// <summary>
    /// View of the base field sc as MountData; the as cast yields null if sc holds any other type.
    /// </summary>
    protected MountData serverData
    {
        get
        {
            return sc as MountData;
        }
        set
        {
            sc = value;
        }
    }

    /// <summary>
    /// Cached config row for the current configID, refreshed by RefData whenever the IDs diverge.
    /// </summary>
    protected MountRef refData;

    /// <summary>
    /// Cached illusion row. It must be nulled by hand whenever curChangeId becomes 0, because the
    /// getter keeps the old row in that case.
    /// </summary>
    protected MountIllusionRef illusionRefData;

    /// <summary>
    /// Last config ID seen by the change-detection branches; it starts at 0, so the first update
    /// with a non-zero configID always refreshes the owner.
    /// </summary>
    protected int oldMountID;

    /// <summary>
    /// 穿戴装备后数据处理 用物品ID
    /// </summary>
    protected void ProcessEquipment()
    {
        // Both maps are cleared first, so a slot whose config lookup fails disappears from them
        // rather than keeping its old entry.
        eqDic.Clear();
        eqDicCanUp.Clear();
        for (int i = 0; i < serverData.eqQualityList.Count; i++)
        {
            // eqQualityList holds equipment config IDs; list index i becomes MountEqPosition i.
            MountequipRef parseRef = ConfigMng.Instance.GetMountEqRef(serverData.eqQualityList[i]);
            if (parseRef != null)
            {
                if (!eqDic.ContainsKey((MountEqPosition)i))
                {
                    eqDic.Add((MountEqPosition)i, parseRef);
                }
                else
                {
                    eqDic[(MountEqPosition)i] = parseRef;
                }
                bool isup = false;
                // A slot is upgradable only if the held material count reaches the required number
                // and a next tier exists. For example, 5 held against 3 needed with nextEquipment
                // 0 gives false.
                int count = GameCenter.inventoryMng.GetNumberByType(parseRef.upGradeMaterial);
                if (count >= parseRef.number)
                {
                    if (parseRef.nextEquipment != 0)
                    {
                        isup = true;
                    }
                }

                if (!eqDicCanUp.ContainsKey((MountEqPosition)i))
                {
                    eqDicCanUp.Add((MountEqPosition)i, isup);
                }
                else
                {
                    eqDicCanUp[(MountEqPosition)i] = isup;
                }
            }
            else
            {
                Debug.LogError("找不到物品id为：" + serverData.eqQualityList[i] + "的坐骑装备数据，请检查坐骑装备配置表，策划：林岚");
            }
        }


        // Bone effects are rebuilt from scratch from the current eqDic, deduplicated by Contains.
        boneEffectList.Clear();
        foreach (var item in EqDic.Values)
        {
            if (item == null) continue;
            EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(item.itemID);
            if (itemRef != null)
            {
                if (itemRef.boneEffectList.Count > 0)
                {
                    for (int i = 0; i < itemRef.boneEffectList.Count; i++)
                    {
                        if (!boneEffectList.Contains(itemRef.boneEffectList[i]))
                        {
                            boneEffectList.Add(itemRef.boneEffectList[i]);
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("找不到物品id为：" + item.itemID + "的物品数据，请检查物品配置表，策划：钱坤");
            }
        }
        //计算系统加成的具体数值
        EqPropSet();
    }

    /// <summary>
    /// 处理坐骑装备属性 只处理系统数值，背包附魂处理加载人物身上
    /// </summary>
    protected void EqPropSet()
    {
        // Builds, per stat tag, the value at the current level and at the next level, each
        // including the equipment bonus. Nothing is added when no next level exists.
        propDic.Clear();
        for (int i = 0; i < serverData.eqQualityList.Count; i++)
        {
            int before = 0;
            int after = 0;
            ProperSinger singer = new ProperSinger();

            MountequipRef itemref = ConfigMng.Instance.GetMountEqRef(serverData.eqQualityList[i]);
            if (itemref == null)
            {
                Debug.LogError("找不到id为：" + serverData.eqQualityList[i] + "的坐骑装备配置，策划：林岚");
                continue;
            }
            // No entries are added at the top mount level, because NextLvProp returns null when
            // configID + 1 has no config row.
            if (RefData != null && NextLvProp != null)
            {
                MountProp curlvProp = RefData.propList.Find((MountProp temp) =>
                {
                    return temp.tag == itemref.mountequipPropList[0].tag;
                });
                MountProp nextlvProp = NextLvProp.Find((MountProp temp) =>
                {
                    return temp.tag == itemref.mountequipPropList[0].tag;
                });
                // Each item adds a percentage of the mount's own stat. An item value of 20 on a
                // stat of 500 gives before = 20 * 500 / 100 = 100, so singer.before = 600. Integer
                // division truncates.
                before = itemref.mountequipPropList[0].value * curlvProp.value / 100;
                after = itemref.mountequipPropList[0].value * nextlvProp.value / 100;
                singer.tag = curlvProp.tag;
                singer.before = curlvProp.value + before;
                singer.after = nextlvProp.value + after;
                if (!propDic.ContainsKey(singer.tag))
                {
                    propDic.Add(singer.tag, singer);
                }
                else
                {
                    // When a second item shares a tag, only its bonus is added, so the mount's
                    // base stat is counted once.
                    propDic[singer.tag].after = propDic[singer.tag].after + after;
                    propDic[singer.tag].before = propDic[singer.tag].before + before;
                }
            }
        }
    }

    /// <summary>
    /// 坐骑基础数据
    /// </summary>
    protected MountRef RefData
    {
        get
        {
            // Re-resolves when nothing is cached or when the cached row belongs to another config
            // ID, so changing configID is enough to switch rows.
            if (refData == null || refData.mountId != serverData.configID)
            {
                refData = ConfigMng.Instance.GetMountRef(serverData.configID);
                if (refData == null)
                {
                    Debug.LogError("找不到id为：" + serverData.configID + "的坐骑数据，请检查坐骑配置表，策划：林岚");
                }
            }
            return refData;
        }
    }

    /// <summary>
    /// 坐骑的时装 幻化数据
    /// </summary>
    protected MountIllusionRef IllusionRefData
    {
        get
        {
            // When curChangeId is 0 no lookup is made and the cached row, possibly stale, is
            // returned; callers null illusionRefData to avoid that.
            if (illusionRefData == null || illusionRefData.id != serverData.curChangeId)
            {
                if (serverData.curChangeId != 0)
                {
                    illusionRefData = ConfigMng.Instance.GetMountIllusionRef(serverData.curChangeId);
                    if (illusionRefData == null)
                    {
                        Debug.LogError("找不到id为：" + serverData.curChangeId + "的坐骑幻化数据，请检查坐骑幻化配置表，策划：林岚");
                    }
                }
            }
            return illusionRefData;
        }
    }

    /// <summary>
    /// 坐骑配置ID
    /// </summary>
    public int ConfigID
    {
        get
        {
            return serverData.configID;
        }
    }

    public int ItemID
    {
        get
        {
            // Returns 0 when no config row exists.
            return RefData == null ? 0 : RefData.itemID;
        }
    }

    /// <summary>
    /// 幻化物品id
    /// </summary>
    public int changeMountItemID
    {
        get
        {
            return IllusionRefData != null ? IllusionRefData.illusionltem : 0;
        }
    }

    /// <summary>
    /// 坐骑属于玩家
    /// </summary>
    public ulong OwnerID
    {
        get
        {
            // Returns 0 when the mount has no owner.
            return (ulong)(ownerInfo == null ? 0 : ownerInfo.ServerInstanceID);
        }
    }

    /// <summary>
    /// 当前幻化ID
    /// </summary>
    public int CurChangeID
    {
        get
        {
            return serverData.curChangeId;
        }
    }

    /// <summary>
    /// 坐骑升级规则
    /// </summary>
    public RecastType MoveRecastType
    {
        get
        {
            // The active illusion's rule takes priority over the base mount's.
            if (IllusionRefData == null)
            {
                return RefData == null ? 0 : RefData.recastType;
            }
            return IllusionRefData.recastType;
        }
    }

    /// <summary>
    /// 系统坐骑装备信息
    /// </summary>
    public Dictionary<MountEqPosition, MountequipRef> EqDic
    {
        get
        {
            return eqDic;
        }
    }

    /// <summary>
    /// 可升级装备
    /// </summary>
    public Dictionary<MountEqPosition, bool> EqDicCanUp
    {
        get
        {
            return eqDicCanUp;
        }
    }

    /// <summary>
    /// 附带皮肤数据
    /// </summary>
    public List<r_skin> SkinChangeList
    {
        get
        {
            return serverData.skinChangeList;
        }
    }

    /// <summary>
    /// 是否骑乘
    /// </summary>
    public bool IsRiding
    {
        get
        {
            return serverData.isRiding;
        }
    }

    #endregion 处理系统数值
    
    public Action<bool> OnRideStateUpdate;//骑乘状态发生改变

    public Action OnBeFeeded;//喂食成功抛出的事件
    public Action<int> OnEqChangeEvent;//装备改变
    public Action OnChange;
    public Action OnMoungSkinEvent;

    public Action OnFeedCritEvent;

    /// <summary>
    /// 坐骑特殊特效列表
    /// </summary>
    protected List<BoneEffectRef> boneEffectList = new List<BoneEffectRef>();
    /// <summary>
    /// 坐骑特殊特效列表
    /// </summary>
    public List<BoneEffectRef> BoneEffectList
    {
        get
        {
            return boneEffectList;
        }
    }

    public float CurExpProcess
    {
        get
        {
            // The fraction is capped at 1. For example, 150 of 300 gives 0.5, and 400 of 300 gives
            // 1.
            return Mathf.Min(1f, (float)serverData.curExp / (float)CurLevelNeedExp);
        }
    }

    public ulong curExp
    {
        get
        {
            return serverData.curExp;
        }
    }

    public int CurLevelNeedExp
    {
        get
        {
            // The config field explain is read as the experience needed for the current level.
            return RefData == null ? 0 : RefData.explain;
        }
    }

    public bool HasInitFromServer
    {
        get
        {
            return serverData.hasInit;
        }
    }

    public Vector3 frontPoint
    {
        get
        {
            return RefData == null ? Vector3.zero : RefData.frontPoint;
        }
    }

    public Vector3 BehindPoint
    {
        get
        {
            return RefData == null ? Vector3.zero : RefData.behindPoint;
        }
    }

    public bool HaveEffect
    {
        get
        {
            return IllusionRefData == null ? false : IllusionRefData.haveEffect;
        }
    }

    public string Name
    {
        get
        {
            if (IllusionRefData != null)
            {
                return IllusionRefData.illusionName;
            }
            if (RefData != null)
            {
                return RefData.mountName;
            }
            return string.Empty;
        }
    }

    public string Description
    {
        get
        {
            return RefData == null ? string.Empty : RefData.text;
        }
    }

    public EquipmentInfo PreviewItem
    {
        get
        {
            return previewItem;
        }
    }

    public Vector3 PreviewPos
    {
        get
        {
            if (IllusionRefData != null)
            {
                return IllusionRefData.previewPscale;
            }
            return RefData == null ? Vector3.zero : RefData.previewPscale;
        }
    }

    public Vector3 PreviewRot
    {
        get
        {
            if (IllusionRefData != null)
            {
                return IllusionRefData.previewRscale;
            }
            return RefData == null ? Vector3.zero : RefData.previewRscale;
        }
    }

    public int Level
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.Level];
        }
    }

    public float NameHightDiff
    {
        get
        {
            // Negative configured offsets are clamped to 0.
            return RefData == null ? 0 : Mathf.Max(0, RefData.addNameHigh);
        }
    }

    /// <summary>
    /// 坐骑模型名称
    /// </summary>
    public string AssetName
    {
        get
        {
            // Prefers the illusion model and writes the resolved name into assetName on every
            // read.
            if (IllusionRefData != null)
            {
                assetName = IllusionRefData.mountModel;
                return assetName;
            }
            else
            {
                assetName = RefData.mountModel;
                return assetName;
            }
        }
        set
        {
            assetName = value;
        }
    }

    #region 处理治愈骑乘状态

    /// <summary>
    /// 是否在移动
    /// </summary>
    protected bool isMoving;

    /// <summary>
    /// 当前坐骑资源路径
    /// </summary>
    public string AssetURL
    {
        get
        {
            if (IllusionRefData != null)
            {
                return AssetMng.GetPathWithExtension(IllusionRefData.mountModel, AssetPathType.PersistentDataPath);
            }
            return RefData == null ? string.Empty : AssetMng.GetPathWithExtension(RefData.mountModel, AssetPathType.PersistentDataPath); ;
        }
    }

    public bool IsMoving
    {
        get
        {
            return isMoving;
        }
        set
        {
            // Stores only on change; no event is raised.
            if (isMoving != value)
            {
                isMoving = value;
            }
        }
    }
    #endregion 处理治愈骑乘状态

    #region 处理升级坐骑相关信息

    /// <summary>           
    /// 坐骑最大等级
    /// </summary>
    public int MaxLevel
    {
        get
        {
            // Maximum level comes from parameter config entry 943; if that entry is missing, 100
            // is used.
            ParaConfigRef parseRef = ConfigMng.Instance.GetParaRef(943);
            if (parseRef != null)
            {
                return (int)parseRef.val;
            }
            else
            {
                return 100;
            }
        }
    }

    /// <summary>
    /// 可否可升阶时装
    /// </summary>
    public bool CanChangeUp
    {
        get
        {
            // True as soon as any owned skin has enough upgrade items and is below its max level.
            // The cost is baseupgradeNum + incUpgradeNum * (lev - 1), so base 10, increment 5 at
            // level 3 needs 20 items.
            for (int i = 0; i < serverData.skinChangeList.Count; i++)
            {
                MountIllusionRef parse = ConfigMng.Instance.GetMountIllusionRef((int)serverData.skinChangeList[i].type);
                if (parse != null)
                {
                    long heldCount = GameCenter.inventoryMng.GetNumberByType(parse.upGradeItem);
                    if (heldCount >= parse.baseupgradeNum + parse.incUpgradeNum * (serverData.skinChangeList[i].lev - 1) && serverData.skinChangeList[i].lev < parse.maxLv)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 可否可升级装备
    /// </summary>
    public bool CanUpEq
    {
        get
        {
            // Recomputes the per-slot upgrade flags as a side effect, keyed by a running index
            // over EqDic values, and returns true if at least one slot qualifies.
            int upgradableCount = 0;
            int index = 0;
            foreach (var item in EqDic.Values)
            {
                bool value = false;
                int count = GameCenter.inventoryMng.GetNumberByType(item.upGradeMaterial);
                if (count >= item.number)
                {
                    if (item.nextEquipment != 0)
                    {
                        upgradableCount++;
                        value = true;
                    }
                }

                if (!eqDicCanUp.ContainsKey((MountEqPosition)index))
                {
                    eqDicCanUp.Add((MountEqPosition)index, value);
                }
                else
                {
                    eqDicCanUp[(MountEqPosition)index] = value;
                }
                index++;
            }
            return upgradableCount != 0;
        }
    }

    public Dictionary<ActorPropertyTag, ProperSinger> PropDic
    {
        get
        {
            return propDic;
        }
    }
    /// <summary>
    /// 下一级属性 用这个属性时需要判断下是否为null
    /// </summary>
    public List<MountProp> NextLvProp
    {
        get
        {
            // Treats configID + 1 as the next level's config row; the list is null at the last
            // level.
            MountRef nextData = ConfigMng.Instance.GetMountRef(serverData.configID + 1);
            return nextData == null ? null : nextData.propList;
        }
    }

    public int FightValue
    {
        get
        {
            return serverData.fightValue;
        }
    }

    public int FeedID
    {
        get
        {
            return RefData == null ? 0 : RefData.feedID;
        }
    }

    public int OpcMountID
    {
        get
        {
            return serverData.opcMountID;
        }
    }

    public List<illusion_list> OpcSkinChangeList
    {
        get
        {
            return serverData.opcSkinChangeList;
        }
    }

    public List<mount_equip_list> OpcMountEquioList
    {
        get
        {
            return serverData.opcMountEquioList;
        }
    }

    /// <summary>
    /// Filled only by ProcessEquipment, except when the level constructor substitutes the caller's
    /// dictionary.
    /// </summary>
    protected Dictionary<MountEqPosition, MountequipRef> eqDic = new Dictionary<MountEqPosition, MountequipRef>();
    /// <summary>
    /// Written both by ProcessEquipment and by the CanUpEq getter.
    /// </summary>
    protected Dictionary<MountEqPosition, bool> eqDicCanUp = new Dictionary<MountEqPosition, bool>();
    /// <summary>
    /// Rebuilt by EqPropSet on equipment changes and on experience changes.
    /// </summary>
    protected Dictionary<ActorPropertyTag, ProperSinger> propDic = new Dictionary<ActorPropertyTag, ProperSinger>();

    public bool CanLevelUp
    {
        get
        {
            if (RefData == null)
            {
                return false;
            }
            // Requires at least one feed item in the backpack and a known owner.
            if (GameCenter.inventoryMng.GetNumberByType(FeedID) > 0 && ownerInfo != null)
            {
                // The mount level must stay below both the owner's level and MaxLevel.
                return serverData.baseValueDic[ActorBaseTag.Level] < ownerInfo.Level && serverData.baseValueDic[ActorBaseTag.Level] < MaxLevel;
            }
            return false;
        }
    }

    /// <summary>
    /// 预览用的EquipmentInfo信息，此物品并不是真正的玩家所拥有的
    /// </summary>
    protected EquipmentInfo previewItem;

    protected string assetName = string.Empty;

    #endregion 处理升级坐骑相关信息

    #region  预览所用属性
    /// <summary>
    /// 坐骑预览数据
    /// </summary>
    public int oldLevel;
    #endregion  预览所用属性

    protected bool hasInited;

    protected PlayerBaseInfo ownerInfo;

    /// <summary>
    /// -1 marks that no skin has been seen yet; the change-detection branches use it to force the
    /// first owner refresh.
    /// </summary>
    protected int oldChangeID = -1;
}
