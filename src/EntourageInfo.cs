/*
 * Wraps one mercenary's server record (an EntourageMngData kept in the base class field sc through
 * the serverData property) together with its config row, turning network packets into that record
 * and exposing display and gameplay values read from both. The constructors build the record from
 * different sources, and the Update overloads, UpDateAll, UpdateStar, UpdateLevel and
 * UpDateMastery later overwrite parts of it. They raise OnStarUpdate, OnSkillChangeEvent,
 * OnStateUpdata, OnAwakeUpdate or OnBaseUpdate so listeners can redraw. Config-backed properties
 * go through the cached EntourageRef getter, which reloads whenever prof changes, and most fall
 * back to fixed defaults when no row exists.
 */
using System.Collections.Generic;
using st.net.NetBase;
using System;
using UnityEngine;


/// <summary>
/// 佣兵管理 信息部分
/// </summary>
public class EntourageInfo : ActorInfo
{
    ///<summary>最大星级</summary>
    public const int MAXSTARNUM = 6;
    ///<summary>觉醒状态</summary>
    protected bool hasAwake = false;
    ///<summary>觉醒改变事件</summary>
    public System.Action<bool> OnAwakeUpdate;
    ///<summary>星级改变事件</summary>
    public System.Action<List<ProperSinger>, int, int, bool> OnStarUpdate;
    ///<summary>佣兵配置表</summary>
    protected EntourageRef entourageRef;
    ///<summary>状态改变事件</summary>
    public System.Action OnStateUpdata;
    ///<summary>技能变化</summary>
    public System.Action OnSkillChangeEvent;

    /// <summary>
    /// 构造函数
    /// </summary>
    public EntourageInfo(EntourageMngData _data)
    {
        // Adopts the given record object itself as the backing data, so later changes made through
        // this object show up for other holders of _data. Camp and owner are then overwritten with
        // the main player's. ProcessEquipment runs last because it reads EntourageRef, which
        // depends on prof already being set.
        actorType = ObjectType.Entourage;
        serverData = _data;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        serverData.ownerName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        ProcessEquipment();
    }
    
    /// <summary>
    /// 构造函数
    /// </summary>
    public EntourageInfo(EntourageRef _data)
    {
        // Starts a fresh record from a config row. Only prof and camp are set, so instance id,
        // owner, level and flags keep a new record's defaults.
        actorType = ObjectType.Entourage;
        serverData = new EntourageMngData();
        serverData.prof = _data.id;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        ProcessEquipment();
    }
    /// <summary>
    /// 构造函数
    /// </summary>
    public EntourageInfo(scene_entourage _data, bool _isInFight)
    {
        // Fills a new record from the scene packet of a mercenary present in the scene. Max HP
        // goes into the property dictionary, while current HP and level go into the base
        // dictionary, each narrowed with an int cast.
        actorType = ObjectType.Entourage;
        serverData = new EntourageMngData();
        serverData.serverInstanceID = _data.eid;
        serverData.prof = _data.type;
        serverData.curStarNum = _data.star;
        serverData.isInFight = _isInFight;
        serverData.camp = _data.camp;
        serverData.startPosX = _data.x;
        serverData.startPosY = _data.y;
        serverData.startPosZ = _data.z;
        serverData.dir = (int)_data.dir;
        serverData.ownerID = _data.owner;
        serverData.ownerName = _data.owner_name;

        serverData.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_data.max_hp;

        serverData.baseValueDic[ActorBaseTag.CurHP] = (int)_data.hp;
        serverData.baseValueDic[ActorBaseTag.Level] = (int)_data.level;
        ProcessEquipment();
    }
    /// <summary>
    /// Reads estate as a state code: 2 marks the mercenary as deployed, and any non-zero value
    /// marks it as active. For example, estate 1 gives active but not deployed. This constructor
    /// sets no camp or owner and does not call ProcessEquipment.
    /// </summary>
    public EntourageInfo(entourage_info_list _data)
    {
        actorType = ObjectType.Entourage;
        serverData = new EntourageMngData();
        serverData.prof = (int)_data.etype;
        serverData.isUsing = _data.estate == 2;
        serverData.curStarNum = (int)_data.estar;
        serverData.fightValue = (int)_data.egs;
        serverData.masteryTotalLev = (int)_data.masteryLev;
        serverData.isActive = _data.estate == 0 ? false : true;
        serverData.baseValueDic[ActorBaseTag.Level] = (int)_data.lev;
    }
    /// <summary>
    /// The setter raises OnAwakeUpdate only when the value actually changes, so assigning the
    /// current state again stays silent.
    /// </summary>
    public bool HasAwake
    {
        get { return hasAwake; }
        set
        {
            if (hasAwake != value)
            {
                hasAwake = value;
                if (OnAwakeUpdate != null) OnAwakeUpdate(hasAwake);
            }
        }
    }
    /// <summary> 佣兵数据 </summary>
    protected EntourageMngData serverData
    {
        // The as-cast yields null if sc holds some other data type.
        get { return sc as EntourageMngData; }
        set { sc = value; }
    }
    /// <summary>
    /// 更新佣兵管理信息
    /// </summary>
    /// <param name="_data"></param>
    public void Update(scene_entourage _data)
    {
        // Replaces the whole record instead of patching it. Anything not copied from the packet
        // here (skills, equipment, experience, isUsing, isInFight, mastery) takes a new record's
        // defaults, and no event is raised.
        serverData = new EntourageMngData();
        serverData.serverInstanceID = _data.eid;
        serverData.prof = _data.type;
        serverData.camp = _data.camp;
        serverData.curStarNum = _data.star;

        serverData.baseValueDic[ActorBaseTag.Level] = (int)_data.level;

        serverData.startPosX = _data.x;
        serverData.startPosY = _data.y;
        serverData.startPosZ = _data.z;
        serverData.dir = (int)_data.dir;
        serverData.ownerID = _data.owner;
        serverData.ownerName = _data.owner_name;

        serverData.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_data.max_hp;
        serverData.baseValueDic[ActorBaseTag.CurHP] = (int)_data.hp;
    }
    /// <summary>
    /// 更新星级
    /// </summary>
    /// <param name="_info"></param>
    public void UpdateStar(pt_entourage_star_d167 _info)
    {
        // Only the star count changes. Listeners hear about it through OnStateUpdata rather than
        // OnStarUpdate, so no before/after property list is produced.
        serverData.curStarNum = _info.star;
        if (OnStateUpdata != null)
        {
            OnStateUpdata();
        }
    }
    /// <summary>
    /// 更新佣兵管理信息
    /// </summary>
    /// <param name="_data"></param>
    public void Update(pt_entourage_info_d011 _entourageMngData)
    {
        // A skill counts as changed only if it is already in skillDic with a different level;
        // skills the record does not hold yet never set skillChange. The comparison reads the
        // record as it stands before serverData.Update below runs.
        bool skillChange = false;
        for (int i = 0; i < _entourageMngData.skill_list.Count; i++)
        {
            if (serverData.skillDic.ContainsKey((int)(_entourageMngData.skill_list[i].skillId)))
            {
                uint originalLev = serverData.skillDic[(int)(_entourageMngData.skill_list[i].skillId)].skillLev;
                if (originalLev != _entourageMngData.skill_list[i].skillLev)
                {
                    skillChange = true;
                }
            }
        }
        //升星逻辑负责表现星级数据变化
        EntourageRef _ref = ConfigMng.Instance.GetEntourageRef((int)_entourageMngData.eType);
        if (_ref == null)
        {
            Debug.LogError("找不到id为：" + _entourageMngData.eType + "的佣兵配置，策划：王五");
        }
        else
        {
            // On a star change, collects the configured properties whose stored value differs from
            // the packet's. For example, config tags ATK and DEF with stored ATK 100 and DEF 50,
            // and a packet with ATK 120 and DEF 50, yield one entry: ATK 100 to 120.
            List<ProperSinger> properSingerList = new List<ProperSinger>();
            if (_entourageMngData.eStar != serverData.curStarNum)
            {
                for (int i = 0; i < _ref.propList.Count; i++)
                {
                    ProperSinger propSinger = new ProperSinger();
                    propSinger.tag = _ref.propList[i].tag;
                    // A configured tag the record has no value for, for example on a record that
                    // never received properties, counts as 0.
                    int beforeVal;
                    serverData.propertyValueDic.TryGetValue(_ref.propList[i].tag, out beforeVal);
                    propSinger.before = beforeVal;
                    for (int j = 0; j < _entourageMngData.property_list.Count; j++)
                    {
                        // If the packet lists the same property id more than once, the last value
                        // wins.
                        if (_entourageMngData.property_list[j].propertyId == (int)_ref.propList[i].tag)
                            propSinger.after = (int)_entourageMngData.property_list[j].propertyVal;
                    }
                    if (propSinger.before != propSinger.after)
                        properSingerList.Add(propSinger);
                }
                // The old star count passed here is still the stored one, because the record takes
                // the packet's data only afterwards.
                if (OnStarUpdate != null) OnStarUpdate(properSingerList, serverData.curStarNum, (int)_entourageMngData.eStar, true);
            }
        }
        // Must stay after the star diff above, which reads the pre-update property values.
        serverData.Update(_entourageMngData);
        //上阵状态如果改变则取消觉醒状态
        if (!serverData.isUsing) HasAwake = false;
        // Camp and owner are re-stamped after serverData.Update, so the main player's values hold
        // whatever that call wrote.
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        // Events fire only once the record is fully updated: the skill change first, then the
        // general state event.
        if (skillChange && OnSkillChangeEvent!=null)
        {
            OnSkillChangeEvent.Invoke();
        }
        if (OnStateUpdata != null)
        {
            OnStateUpdata();
        }
    }
    /// <summary>
    /// 临时更新
    /// </summary>
    /// <param name="_entourageMngData"></param>
    public void UpDateAll(EntourageMngData _entourageMngData)
    {
        // Copies only a subset of fields from another record (experience, soul count, active and
        // deployed flags, level) and keeps this record's identity, skills and properties. The
        // source's baseValueDic must contain a Level entry, since the indexer is used. No events
        // are raised, but the shown equipment is refreshed.
        serverData.curExp = _entourageMngData.curExp;
        serverData.curSoulNum = _entourageMngData.curSoulNum;
        serverData.isActive = _entourageMngData.isActive;
        serverData.isUsing = _entourageMngData.isUsing;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        serverData.baseValueDic[ActorBaseTag.Level] = _entourageMngData.baseValueDic[ActorBaseTag.Level];
        ProcessEquipment();
    }
    /// <summary>
    /// 更新觉醒信息
    /// </summary>
    /// <param name="_awake"></param>
    public void Update(pt_entourage_create_d01f _awake)
    {
        // Any positive played_state counts as awake. When the result is not awake,
        // OnAwakeUpdate(false) is also raised explicitly, so listeners hear it even when HasAwake
        // was already false and the setter stayed silent.
        serverData.serverInstanceID = _awake.oid;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        HasAwake = _awake.played_state > 0 ? true : false;
        if(!HasAwake && OnAwakeUpdate != null)         OnAwakeUpdate(HasAwake);
    }
    /// <summary>
    /// 更新等级
    /// </summary>
    /// <param name="_level"></param>
    public void UpdateLevel(int _level)
    {
        // Unlike the packet Update overloads, this reports through the base class's OnBaseUpdate
        // with the Level tag instead of OnStateUpdata.
        serverData.baseValueDic[ActorBaseTag.Level] = _level;
        if (OnBaseUpdate != null) OnBaseUpdate(ActorBaseTag.Level, _level, false);
    }

    public void Update(bool _isUsing)
    {
        // Taking a mercenary off duty also clears its awakened state; putting it on duty leaves
        // HasAwake as it is.
        serverData.isUsing = _isUsing;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        if (!_isUsing) HasAwake = false;
    }
    /// <summary>
    /// 设置默认血量
    /// </summary>
    public void SetDefaultHp()
    {
        // The HPLIMIT key must already exist, for example after the scene constructor or
        // Update(scene_entourage); otherwise the dictionary indexer throws KeyNotFoundException.
        serverData.baseValueDic[ActorBaseTag.CurHP] = serverData.propertyValueDic[ActorPropertyTag.HPLIMIT];
    }
    /// <summary>
    /// 更新佣兵专精
    /// </summary>
    /// <param name="_info"></param>
    public void UpDateMastery(entourage_mastery_info _info)
    {
        // Merges mastery entries by id. A level 0 entry removes the id if present and is otherwise
        // skipped, and a non-zero level adds or replaces the entry. For example, stored {3: lev 2}
        // and a packet {3: lev 0, 5: lev 1} leave {5: lev 1}.
        serverData.prof = (int)_info.entourage_type;
        for (int i = 0; i < _info.entourage_mastery_list.Count; i++)
        {
            if (!serverData.entourageMasteryDic.ContainsKey((int)_info.entourage_mastery_list[i].mastery_id))
            {
                //服务器是每个种类的床位都发了过来，不管有没有学会，所以这里排除掉没有学会的
                if (_info.entourage_mastery_list[i].mastery_lev != 0) serverData.entourageMasteryDic.Add((int)_info.entourage_mastery_list[i].mastery_id, _info.entourage_mastery_list[i]);
            }
            else
            {
                if (_info.entourage_mastery_list[i].mastery_lev == 0) serverData.entourageMasteryDic.Remove((int)_info.entourage_mastery_list[i].mastery_id);
                else serverData.entourageMasteryDic[(int)_info.entourage_mastery_list[i].mastery_id] = _info.entourage_mastery_list[i];
            }
        }
    }

    #region 属性访问 Property Access

    public EntourageRef EntourageRef
    {
        get
        {
            // The cached row is reloaded whenever prof no longer matches its id, so a record
            // replaced by Update(scene_entourage) or a prof change in UpDateMastery picks up the
            // matching row. While no row exists the cache stays null, so every access looks it up
            // and logs again.
            if (entourageRef == null || entourageRef.id != serverData.prof)
            {
                entourageRef = ConfigMng.Instance.GetEntourageRef(serverData.prof);
                if (entourageRef == null)
                {
                    Debug.LogError("找不到id为：" + serverData.prof + "的佣兵数据，策划：赵六");
                }
            }
            return entourageRef;
        }
    }
    /// <summary> 配置表id </summary>
    public int ConfigID
    {
        get { return serverData.prof; }
    }
    /// <summary>
    /// 图标ID
    /// </summary>
    public int itemId
    {
        // Returns the same needSoulId that NeedSoulId returns.
        get { return EntourageRef == null ? 0 : EntourageRef.needSoulId; }
    }
    /// <summary>
    /// 展示（排序）顺序
    /// </summary>
    public int IndexID
    {
        get { return EntourageRef == null ? 0 : EntourageRef.indexId; }
    }
    /// <summary> 剩余时长 </summary>
    public int LeftTime
    {
        get { return serverData.leftTime; }
    }

    /// <summary> 图标名 </summary>
    public string HeadIcon
    {
        get { return EntourageRef == null ? "" : EntourageRef.headIcon; }
    }   
    /// <summary>
    /// 通过type获得佣兵类型名
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public string EntourageType(int _type)
    {
        // Maps type codes 1 to 3 to icon names; any other value gives an empty string.
        switch (_type)
        {
            case 1:
                return "Icon_combat";
            case 2:
                return "Icon_assassin";
            case 3:
                return "Icon_help";
            default:
                return "";
        }
    }

    /// <summary> 技能种类 </summary>
    protected List<SkillMainConfigRef> skillList = new List<SkillMainConfigRef>();
    /// <summary>
    /// 技能列表 List
    /// </summary>
    public List<SkillMainConfigRef> SkillList
    {
        get
        {
            // Rebuilt on every access from the config skill ids, skipping ids that have no skill
            // config. The same list instance is returned each time, so a caller holding it sees it
            // cleared and refilled by the next access. With no config row, the previous contents
            // are returned unchanged.
            if (EntourageRef != null)
            {
                skillList.Clear();
                for (int i = 0; i < EntourageRef.skillList.Count; i++)
                {
                    SkillMainConfigRef _ref = ConfigMng.Instance.GetSkillMainConfigRef(EntourageRef.skillList[i]);
                    if (_ref == null)
                    {
                        Debug.LogError("找不到技能ID为：" + EntourageRef.skillList[i] + "的技能配置，策划：赵六");
                        continue;
                    }
                    skillList.Add(_ref);
                }
            }
            return skillList;
        }
    }
    /// <summary>
    /// 普通攻击技能ID
    /// </summary>
    public int NormalSkillID
    {
        get { return EntourageRef == null ? 0 : EntourageRef.normalSkill; }
    }
    /// <summary>
    /// 技能信息 Dic
    /// </summary>
    public Dictionary<int, skill_list> SkillDic
    {
        // Returns the record's own dictionary, so changes made by the caller alter the record.
        get { return serverData == null ? null : serverData.skillDic; }
    }
    /// <summary> 佣兵装备 </summary>
    protected List<EquipmentInfo> eqList = new List<EquipmentInfo>();
    /// <summary> 原始属性列表 </summary>
    protected Dictionary<ActorPropertyTag, int> oriPropList = new Dictionary<ActorPropertyTag, int>();
    /// <summary>
    /// 装备列表(供预览展示用，其他情况无效)
    /// </summary>
    public List<EquipmentInfo> EqList
    {
        get
        {
            // Each access creates new preview EquipmentInfo objects from the config equip list and
            // refills the one shared list instance.
            if (EntourageRef != null)
            {
                eqList.Clear();
                for (int i = 0; i < EntourageRef.equipList.Count; i++)
                {
                    EquipmentInfo eq = new EquipmentInfo(EntourageRef.equipList[i], EquipmentBelongTo.PREVIEW);
                    eqList.Add(eq);
                }
            }
            return eqList;
        }
    }
    /// <summary>
    /// 所属者
    /// </summary>
    public ulong OwnerInstanceID
    {
        get { return serverData.ownerID; }
    }
    /// <summary> 所有者 </summary>
    public string OwnerName
    {
        get { return serverData.ownerName; }
    }

    /// <summary> 佣兵对象通常画面展示高度 </summary>
    public float NameHeight
    {
        // Without a config row, the name height defaults to 2.
        get { return EntourageRef == null ? 2 : EntourageRef.nameHeigiht; }
    }
    /// <summary>
    /// 预览时，佣兵模型位置
    /// </summary>
    public Vector3 PreviewPosition
    {
        get { return EntourageRef == null ? new Vector3() : EntourageRef.previewPostion; }
    }
    /// <summary>
    /// 预览时，佣兵模型旋转
    /// </summary>
    public Vector3 PreviewRotation
    {
        get { return EntourageRef == null ? new Vector3() : EntourageRef.previewRotation; }
    }
    /// <summary> 装备列表 the equipment list </summary>
    public Dictionary<int, equip_list> EqDic
    {
        get { return serverData.eqDic; }
    }
    /// <summary>
    /// 静息速度
    /// </summary>
    public float StaticSpeed
    {
        get { return EntourageRef == null ? 1 : EntourageRef.basemoveSpd; }
    }

    /// <summary>
    /// 跑步速度
    /// </summary>
    public override float AnimationMoveSpeedBase
    {
        // Movement defaults without a row: StaticSpeed gives 1 and this property gives 5, while
        // PaceSpeed reads the same paceSpeed field but defaults to 0.
        get { return EntourageRef == null ? 5 : EntourageRef.paceSpeed; }
    }

    /// <summary> 模型缩放 </summary>
    public float ModelScale
    {
        get { return EntourageRef == null ? 1 : EntourageRef.modelScale; }
    }

    /// <summary>
    /// 佣兵名称
    /// </summary>
    public string Name
    {
        // A row whose petname is null also yields an empty name.
        get { return EntourageRef == null || EntourageRef.petname == null ? "" : EntourageRef.petname; }
    }

    /// <summary>
    /// 佣兵描述
    /// </summary>
    public string EntourageDes
    {
        get { return EntourageRef == null ? "" : EntourageRef.petintro; }
    }

    /// <summary>
    /// 资源ID
    /// </summary>
    public string Assetname
    {
        get { return EntourageRef == null ? "" : EntourageRef.res_name; }
    }
    /// <summary> 当前星数 </summary>
    public int CurStarNum
    {
        get { return serverData.curStarNum; }
    }
    /// <summary> 物品品质颜色 </summary>
    public Color ItemColor
    {
        get
        {
            // Colors by the quality of the soul item's equipment config. The result is white when
            // either the mercenary row or the item config is missing.
            if (this.EntourageRef == null) return Color.white;
            if (ConfigMng.Instance.GetEquipmentRef(NeedSoulId) == null) return Color.white;
            return EquipmentInfo.GetQualityColor(ConfigMng.Instance.GetEquipmentRef(NeedSoulId).quality);
        }
    }
    /// <summary>
    /// 星级进度
    /// </summary>
    public float CurStarValue
    {
        // The float cast avoids integer division; for example, 3 stars gives 3 / 6 = 0.5.
        get { return CurStarNum / (float)MAXSTARNUM; }
    }
    /// <summary>
    /// 显示评分
    /// </summary>
    public int FightValue
    {
        get
        {
            // An active mercenary shows the server's score. An inactive one shows showGs from
            // config, or 0 when there is no row.
            if (IsActive)
                return serverData.fightValue;
            else
                return this.EntourageRef == null ? 0 : this.EntourageRef.showGs;
        }
    }
    public int MasteryTotalLev
    {
        get { return serverData.masteryTotalLev; }
    }
    /// <summary> 所需魂的物品ID </summary>
    public int NeedSoulId
    {
        get { return EntourageRef == null ? 0 : EntourageRef.needSoulId; }
    }
    /// <summary> 招募需要数量 </summary>
    public int NeedSoulNum
    {
        get { return EntourageRef == null ? 0 : EntourageRef.needSoulNum; }
    }
    /// <summary>
    /// 升星需要魂数量
    /// </summary>
    public int StarUpNeedSoulNum
    {
        get
        {
            // Star counts 1 to 8 map to parameter config ids star + 3; for example, 2 stars looks
            // up id 5. Any other count leaves id at 0, which is still looked up. A missing
            // parameter row is logged and gives 0.
            int id = 0;
            switch (CurStarNum)
            {
                case 1:
                    id = 4;
                    break;
                case 2:
                    id = 5;
                    break;
                case 3:
                    id = 6;
                    break;
                case 4:
                    id = 7;
                    break;
                case 5:
                    id = 8;
                    break;
                case 6:
                    id = 9;
                    break;
                case 7:
                    id = 10;
                    break;
                case 8:
                    id = 11;
                    break;
                default: break;
            }
            ParaConfigRef _ref = ConfigMng.Instance.GetParaRef(id);
            if (_ref == null)
            {
                Debug.LogError("找不到id为：" + id + "的常量配置，策划：赵六");
                return 0;
            }
            return (int)_ref.val;
        }
    }
    /// <summary>
    /// 星星图标
    /// </summary>
    public string StarIcon
    {
        get
        {
            // Follows the same pattern as StarUpNeedSoulNum, but stars 1 to 6 map to ids star +
            // 822 and the row's des text is returned. Any other count looks up id 0.
            int id = 0;
            switch (CurStarNum)
            {
                case 1:
                    id = 823;
                    break;
                case 2:
                    id = 824;
                    break;
                case 3:
                    id = 825;
                    break;
                case 4:
                    id = 826;
                    break;
                case 5:
                    id = 827;
                    break;
                case 6:
                    id = 828;
                    break;
                default: break;
            }
            ParaConfigRef _ref = ConfigMng.Instance.GetParaRef(id);
            if (_ref == null)
            {
                Debug.LogError("找不到id为：" + id + "的常量配置，策划：赵六");
                return "";
            }
            return _ref.des;
        }
    }
    /// <summary>
    /// 补给炼金所Title
    /// </summary>
    public string TitleSupply
    {
        get
        {
            // Reads the des text of one fixed parameter row, or an empty string when that row is
            // missing.
            ParaConfigRef _ref = ConfigMng.Instance.GetParaRef(820);
            if (_ref == null)
            {
                Debug.LogError("找不到id为：820的常量配置，策划：赵六");
                return "";
            }
            return _ref.des;
        }
    }
    /// <summary> 当前卡片数 </summary>
    public int CurSoulNum
    {
        get
        {
            // The preview EquipmentInfo is built only to obtain ServerResID. That value is cast to
            // ActorBaseTag and looked up among the main player's resources.
            EquipmentInfo _info = new EquipmentInfo(NeedSoulId, EquipmentBelongTo.PREVIEW);
            return _info == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)_info.ServerResID);
        }
    }
    /// <summary> 图片名 </summary>
    public string PicName
    {
        get { return EntourageRef == null ? "" : EntourageRef.pic; }
    }
    /// <summary> 当前经验 </summary>
    public ulong CurExp
    {
        get { return serverData.curExp; }
    }
    /// <summary> 最大经验 </summary>
    public int NextLvExp
    {
        get
        {
            // Uses the experience row for the current level. A missing row gives 0 and is logged,
            // except at level 0.
            EntourageExpRef _ref = ConfigMng.Instance.GetEntourageExpRef(serverData.baseValueDic[ActorBaseTag.Level]);
            if (_ref == null && serverData.baseValueDic[ActorBaseTag.Level] != 0)
            {
                Debug.LogError("找不到等级为：" + serverData.baseValueDic[ActorBaseTag.Level] + "的佣兵等级配置，请检查佣兵等级表，策划：王五");
            }
            return _ref == null ? 0 : _ref.exp;
        }
    }
    /// <summary> 可提升等级 </summary>
    public int MaxLevel
    {
        // The mercenary level cap is the main player's level, which CanLvUp also compares against.
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level; }
    }
    /// <summary>
    /// 最大星级
    /// </summary>
    public int MaxStar
    {
        get { return MAXSTARNUM; }
    }
    /// <summary> 当前等级 </summary>
    public int CurLevel
    {
        get { return serverData.baseValueDic[ActorBaseTag.Level]; }
    }

    /// <summary> 移动速度 </summary>
    public float PaceSpeed
    {
        get { return EntourageRef == null ? 0 : EntourageRef.paceSpeed; }
    }

    /// <summary> 佣兵是否上阵 </summary>
    public bool IsUsing
    {
        // Reads false whenever there is no config row, whatever the record says; IsActive below
        // behaves the same way.
        get { return EntourageRef == null ? false : serverData.isUsing; }
    }
    /// <summary>
    /// 是否激活
    /// </summary>
    public bool IsActive
    {
        get { return EntourageRef == null ? false : serverData.isActive; }
    }
    /// <summary>
    /// 可否升级
    /// </summary>
    public bool CanLvUp
    {
        get
        {
            // True only while the level is strictly below the main player's, so equal levels give
            // false.
            if (serverData.baseValueDic[ActorBaseTag.Level] < GameCenter.mainPlayerMng.MainPlayerInfo.Level) return true;
            else return false;
        }
    }
    /// <summary>
    /// 可否升星
    /// </summary>
    public bool CanUpStar
    {
        get
        {
            // Only active mercenaries below MAXSTARNUM can qualify, and then their owned soul
            // count must reach StarUpNeedSoulNum. For example, at 6 stars this returns false
            // before any soul count is read.
            if (IsActive)
            {
                if (serverData.curStarNum >= MAXSTARNUM) return false;
                else if (CurSoulNum >= StarUpNeedSoulNum) return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 可否招募
    /// </summary>
    public bool CanGet
    {
        // Recruitable only while not active and while owning at least NeedSoulNum soul items.
        get { return IsActive ? false : (CurSoulNum >= NeedSoulNum); }
    }
    /// <summary>
    /// 技能可否提升
    /// </summary>
    public bool CanUpSkill
    {
        get
        {
            // A skill qualifies when it is learned (level above 0) and below its config level
            // limit, and the next level's requirements are met. That means the mercenary level is
            // at least learnLv and the inventory holds at least learnCoin items of coinType.
            int upgradableCount = 0;
            for (int i = 0; i < SkillList.Count; i++)
            {
                if (SkillDic.ContainsKey(SkillList[i].skillId))
                {
                    if (SkillDic[SkillList[i].skillId].skillLev == 0) continue;
                    if (SkillList[i].skillLevelLimit > SkillDic[SkillList[i].skillId].skillLev)
                    {
                        SkillMainLvRef skillMainLvRef = ConfigMng.Instance.GetSkillMainLvRef((int)SkillDic[SkillList[i].skillId].skillId, SkillDic[SkillList[i].skillId].skillLev + 1);
                        int skillCost = GameCenter.inventoryMng.GetNumberByID(skillMainLvRef.coinType);
                        if (CurLevel >= skillMainLvRef.learnLv && skillCost >= skillMainLvRef.learnCoin)
                        {
                            upgradableCount++;
                            // Stops at the first upgradable skill, so the count is only 0 or 1.
                            break;
                        }
                    }
                }
            }
            return upgradableCount != 0;
        }
    }
    /// <summary>
    /// 羁绊是否有可升级的
    /// </summary>
    public bool FettersCanLvUp
    {
        get
        {
            // For each fetter id, the target mercenary named in the fetter config must be known to
            // entourageMng, and a row for the current fetter level must exist. That row's item
            // type must be positive with enough items in the inventory, and the target's level and
            // star count must reach the row's requirements. One qualifying fetter is enough for
            // true, though the loop still visits all of them.
            int upgradableCount = 0;
            //首先拿配置表
            if (FettersDic.Count != 0)
            {
                foreach (int i in FettersDic.Keys)
                {
                    FiliationRef filiationRef = ConfigMng.Instance.GetFiliationRef(i);                     //羁绊配置表
                    EntourageInfo targetEntourageInfo = GameCenter.entourageMng.GetEntourageInfoById(filiationRef.targetEntourageId);      //获取要提升的佣兵
                    if (targetEntourageInfo != null)
                    {
                        FiliationLevelStepRef filiationLevelStepRef = ConfigMng.Instance.GetFiliationLvRef(filiationRef.id, (int)FettersDic[i].fetter_lev); //羁绊等级配置表
                        if (filiationLevelStepRef != null)
                        {
                            bool costEnough = filiationLevelStepRef.upgradeItemType > 0 ? GameCenter.inventoryMng.GetNumberByID(filiationLevelStepRef.upgradeItemType) >= filiationLevelStepRef.itemNum : false;
                            if (targetEntourageInfo.CurLevel >= filiationLevelStepRef.requireTargetLevel
                          && targetEntourageInfo.CurStarNum >= filiationLevelStepRef.requireTargetStarNum && costEnough) upgradableCount++;
                        }
                    }
                }
            }
            if (upgradableCount > 0) return true;
            else return false;
        }
    }
    /// <summary>
    /// 佣兵预览是否主动将杀气装备卸载
    /// </summary>
    public bool HasFixed
    {
        get { return serverData.hasFixed; }
    }
    /// <summary>
    /// 属性列表
    /// </summary>
    public Dictionary<ActorPropertyTag, int> PropList
    {
        get
        {
            // With no server properties yet, returns values built from config, pairing each
            // propList tag with growsValue at the same index of showPropList, so both lists must
            // line up. Otherwise it returns the server dictionary itself rather than a copy.
            oriPropList.Clear();
            if (serverData.propertyValueDic.Count == 0)
            {
                for (int i = 0; i < EntourageRef.propList.Count; i++)
                {
                    oriPropList[EntourageRef.propList[i].tag] = EntourageRef.showPropList[i].growsValue;
                }
                return oriPropList;
            }
            return serverData.propertyValueDic;
        }
    }
    /// <summary>
    /// 跟随主人的距离
    /// </summary>
    public float FollowRange
    {
        // This and every range property below fall back to 5 when the config row is missing.
        get { return EntourageRef == null ? 5 : EntourageRef.followRange; }
    }
    /// <summary>
    /// 停止跟随距离
    /// </summary>
    public float StopFollowRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.stopRange; }
    }
    /// <summary>
    /// 瞬移距离
    /// </summary>
    public float TeleportRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.teleportRange; }
    }
    /// <summary>
    /// PVE攻击距离
    /// </summary>
    public float PveAtkRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pveAtkRange; }
    }
    /// <summary>
    /// PVE主人攻击距离
    /// </summary>
    public float PveMasterAtkRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pveMasterAtkRange; }
    }
    /// <summary>
    /// PVE返回距离
    /// </summary>
    public float PveReturnRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pveReturnRange; }
    }
    /// <summary>
    /// PVP攻击距离
    /// </summary>
    public float PvpAttackRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pvpAttackRange; }
    }
    /// <summary>
    /// PVP主人攻击距离
    /// </summary>
    public float PvpMasterAtkRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pvpMasterAtkRange; }
    }
    /// <summary>
    /// PVP防御距离
    /// </summary>
    public float PvpDefenseRange
    {
        get { return EntourageRef == null ? 5 : EntourageRef.pvpDefenseRange; }
    }
    /// <summary>
    /// 羁绊信息
    /// </summary>
    public Dictionary<int, entourage_fetter_info> FettersDic
    {
        get { return serverData.fettersDic; }
    }
    /// <summary>
    /// 专精信息
    /// </summary>
    public Dictionary<int,entourage_mastery_list> EntoutageMasteryDic
    {
        get { return serverData.entourageMasteryDic; }
    }
    #endregion

    #region 处理预览物品
    /// <summary>
    /// 处理装备
    /// </summary>
    protected void ProcessEquipment()
    {
        // Fills the base class's curShowDictionary by slot from the config model list, so of two
        // entries with the same slot the later one stays. Without a config row nothing is added.
        if (this.EntourageRef == null) return;
        for (int i = 0; i < EntourageRef.modelList.Count; i++)
        {
            EquipmentInfo eq = new EquipmentInfo(EntourageRef.modelList[i], EquipmentBelongTo.EQUIP);
            curShowDictionary[eq.Slot] = eq;
        }
    }//end processEquipment()
    #endregion
}
