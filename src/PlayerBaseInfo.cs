/*
 * Shared data for player actors, backed by a PlayerBaseData held in the base class's sc field.
 * Server updates arrive through ChangeValue and the Update methods, which write into that data and
 * then fire the matching Action fields so views can refresh. Most getters read sc or serverData
 * and fall back to 0, an empty string or a default value when no data is set. Others look up
 * config rows by profession, level or camp through ConfigMng. Shown equipment comes from the
 * server's item list when that list has entries, and from curShowDictionary otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 玩家（主角与其他玩家）共有的实体数据
/// </summary>
public class PlayerBaseInfo : ActorInfo
{
    protected MountInfo curMountInfo;
    /// <summary>
    /// Starts at -1. UpdateTitle sets it even when there is no server data to write into.
    /// </summary>
    protected int titleID = -1;

    /// <summary>坐骑骑乘状态变化(是否骑乘,是否需要刷新模型)</summary>
    public Action<bool, bool> OnMountRideStateUpdate;
    /// <summary>坐骑变化</summary>
    public Action<MountInfo> OnMountUpdate;
    public Action<int> OnCampUpdate;
    public Action<int> OnTitleUpdate;
    public Action<string> OnGuildNameUpdate;
    public Action<CampLeaderTag> OnCampLeaderUpdate;
    public Action OnStarEffectUpdate;
    /// <summary>采集结束(目标id,是否成功)</summary>
    public Action<int, bool> OnCollectEnd;

    public PlayerBaseInfo()
    {
        actorType = ObjectType.Player;
    }

    public PlayerBaseInfo(PlayerBaseData _data)
    {
        actorType = ObjectType.Player;
        serverData = _data;
        // ProcessServerData runs after sc is set, so it reads this data.
        ProcessServerData(serverData);
    }

    /// <summary>
    /// Typed view of sc. When sc holds some other data type, the getter returns null and the guards
    /// below treat the data as missing.
    /// </summary>
    protected new PlayerBaseData serverData
    {
        get { return sc as PlayerBaseData; }
        set { sc = value; }
    }

    /// <summary>
    /// 服务器同步的一条属性：sort区分战斗属性和基础数值
    /// </summary>
    public virtual void ChangeValue(property _value)
    {
        if (_value == null || sc == null) return;
        if (_value.sort == (uint)AttrType.attr)
        {
            UpdatePropertyValue((ActorPropertyTag)_value.type, (int)_value.data);
        }
        else if (_value.sort == (uint)AttrType.basic)
        {
            // Exp is the one basic value read from the 64-bit exp field instead of data, because
            // curExp is a ulong.
            if (_value.type == (uint)ActorBaseTag.Exp)
            {
                sc.curExp = _value.exp;
                if (OnBaseUpdate != null) OnBaseUpdate(ActorBaseTag.Exp, (int)_value.exp, false);
            }
            else
            {
                // Every other basic tag, such as Level or CurHP, goes to the base value store.
                UpdateBaseValue((ActorBaseTag)_value.type, (int)_value.data);
            }
        }
    }

    public void UpdateMount(MountInfo _info)
    {
        // Stores the reference as given. Passing null clears the mount and still notifies
        // listeners.
        curMountInfo = _info;
        if (OnMountUpdate != null) OnMountUpdate(_info);
    }

    /// <summary>
    /// 穿上(或脱下)一件外观装备，例如翅膀、神剑
    /// </summary>
    public void UpdateEquipment(int _itemID, bool _putOn)
    {
        // The preview item is built only to learn its slot. When put on, the slot shows the item.
        // When taken off, the slot falls back to its entry in defaultDictionary, or is emptied
        // when there is none.
        EquipmentInfo eq = new EquipmentInfo(_itemID, EquipmentBelongTo.PREVIEW);
        if (_putOn)
            curShowDictionary[eq.Slot] = eq;
        else if (defaultDictionary.ContainsKey(eq.Slot))
            curShowDictionary[eq.Slot] = defaultDictionary[eq.Slot];
        else
            curShowDictionary.Remove(eq.Slot);
        if (OnEquipUpdate != null) OnEquipUpdate();
    }

    public void UpdateMagicIdLogin(int _magicID)
    {
        if (sc == null) return;
        sc.magicId = _magicID;
        // The magic id lives in sc, so equipment listeners are told even though no slot changed.
        if (OnEquipUpdate != null) OnEquipUpdate();
    }

    public void UpdateTitle(int _titleID)
    {
        titleID = _titleID;
        if (serverData != null) serverData.titleID = _titleID;
        if (OnTitleUpdate != null) OnTitleUpdate(_titleID);
    }

    public void UpdateGuildName(string _name)
    {
        // Unlike UpdateTitle, nothing is stored and no event is raised when there is no server
        // data. The same holds for UpdateCampLeader.
        if (serverData == null) return;
        serverData.guildName = _name;
        if (OnGuildNameUpdate != null) OnGuildNameUpdate(_name);
    }

    public void UpdateCampLeader(CampLeaderTag _tag)
    {
        if (serverData == null) return;
        serverData.campLeaderID = _tag;
        if (OnCampLeaderUpdate != null) OnCampLeaderUpdate(_tag);
    }

    public void UpdateStarEffect()
    {
        if (OnStarEffectUpdate != null) OnStarEffectUpdate();
    }

    public void EndCollect(int _targetID, bool _success)
    {
        if (OnCollectEnd != null) OnCollectEnd(_targetID, _success);
    }

    /// <summary>职业配置</summary>
    public PlayerConfig RefData
    {
        // Looked up again on every read and keyed by profession. It can be null, which IconName
        // handles.
        get { return ConfigMng.Instance.GetPlayerConfig(Prof); }
    }

    public override string Name { get { return serverData == null ? string.Empty : serverData.name; } }
    public string GuildName { get { return serverData == null ? string.Empty : serverData.guildName; } }
    public string CampName
    {
        get
        {
            // A camp of 0 or below means no camp and gives an empty name without any config
            // lookup.
            CampRef campRef = Camp > 0 ? ConfigMng.Instance.GetCampRef(Camp) : null;
            return campRef == null ? string.Empty : campRef.campName;
        }
    }
    public CampLeaderTag CampLeaderID { get { return serverData == null ? CampLeaderTag.CAMP_OFFICE_DEFAULT : serverData.campLeaderID; } }
    public string IconName { get { PlayerConfig cfg = RefData; return cfg == null ? string.Empty : cfg.res_head_Icon; } }
    public ulong CurExp { get { return sc == null ? 0 : sc.curExp; } }
    public ulong MaxExp
    {
        get
        {
            PlayerExpRef expRef = ConfigMng.Instance.GetPlayerExpRef(Level);
            // For example, at level 10 this returns the exp of the level-10 row. A missing row
            // gives 0.
            return expRef == null ? 0 : (ulong)expRef.exp;
        }
    }
    public int FightValue { get { return GetBaseValue(ActorBaseTag.FightValue); } }
    public int MilitaryLv { get { return GetBaseValue(ActorBaseTag.MilitaryLv); } }
    public string MilitaryRankName
    {
        get
        {
            // Keyed by both camp and military level. A missing row gives an empty name.
            MilitaryconfigRef rankRef = ConfigMng.Instance.GetAngelRankRefFormCamp(Camp, MilitaryLv);
            return rankRef == null ? string.Empty : rankRef.name;
        }
    }
    public int PeakLv { get { return GetBaseValue(ActorBaseTag.PeakLv); } }
    public int VipLev { get { return GetBaseValue(ActorBaseTag.VipLevel); } }
    /// <summary>vip是否在有效期内</summary>
    public bool VipIsActive { get { return GetBaseValue(ActorBaseTag.VipState) > 0; } }
    public int PraiseNumb { get { return serverData == null ? 0 : serverData.praiseNumb; } }
    public int AchieveLev { get { return serverData == null ? 0 : serverData.achieveLev; } }
    public int StarNum { get { return sc == null ? 0 : sc.starCount; } }
    public int CurWingId { get { return sc == null ? 0 : sc.wingID; } }
    public int CurWingSkinId { get { return sc == null ? 0 : sc.wingSkinID; } }
    public MountInfo CurMountInfo { get { return curMountInfo; } }
    /// <summary>星级特效名称</summary>
    public virtual string CurStarEffect { get { return string.Empty; } }
    /// <summary>建角时展示的技能：本职业的第一个主动技能</summary>
    public int CreateAbilityID
    {
        get
        {
            // Scans in config order. Returns 0 when there is no list or when every skill is
            // passive.
            List<SkillMainConfigRef> list = ConfigMng.Instance.GetProfSkillList(Prof);
            if (list == null) return 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null && list[i].skillMode != SkillMode.PASSIVESKILL) return list[i].skillId;
            }
            return 0;
        }
    }
    /// <summary>套装中穿着了多少件</summary>
    public int SuitNumb(List<int> _suitList)
    {
        // Counts worn items whose EID is in _suitList. The dictionary holds one item per slot, so
        // for suit [101, 102, 103] with 101 and 103 worn, the count is 2.
        int count = 0;
        if (_suitList == null) return count;
        foreach (EquipmentInfo eq in EquipmentDictionary.Values)
        {
            if (eq != null && _suitList.Contains(eq.EID)) count++;
        }
        return count;
    }
    /// <summary>身上的装备（按部位），包括查看他人时服务器发来的装备</summary>
    public Dictionary<EquipSlot, EquipmentInfo> EquipmentDictionary
    {
        get
        {
            // A new dictionary is built on every read, and a later item in the same slot replaces
            // an earlier one. With no server items, the live curShowDictionary itself is returned,
            // so changing the result changes the info.
            if (serverData != null && serverData.item_list != null && serverData.item_list.Count > 0)
            {
                Dictionary<EquipSlot, EquipmentInfo> dic = new Dictionary<EquipSlot, EquipmentInfo>();
                for (int i = 0; i < serverData.item_list.Count; i++)
                {
                    EquipmentInfo eq = new EquipmentInfo(serverData.item_list[i], EquipmentBelongTo.PREVIEW);
                    dic[eq.Slot] = eq;
                }
                return dic;
            }
            return curShowDictionary;
        }
    }
    public Dictionary<int, Dictionary<int, GemInfo>> OtherDiamondDic
    {
        // Returns a fresh empty dictionary on each read when there is no data, so callers need no
        // null check.
        get { return sc == null ? new Dictionary<int, Dictionary<int, GemInfo>>() : sc.otherGemIntoDic; }
    }
}
