/*
 * Wraps one item or piece of equipment for the client. It joins the per-instance data from the
 * server (type id, instance id, count, rolled attributes, bind flag, level, star) with the static
 * config row that ConfigMng returns for the type id. Almost every property reads that lazily
 * cached config row and falls back to a neutral value when the row is missing. While IsSelf is
 * true, level and star come from the inventory manager's per-slot data instead of the item, and
 * break state always does, so gear score and forging checks follow upgrades made to the slot. The
 * forging, star-up and gem-inlay checks combine these values with the main player's gold, level,
 * bag counts and opened functions, while OnPropertyUpdate is raised when the owner or lock flag
 * really changes. Static helpers turn quality and star numbers into colours, colour tags and
 * display names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nothing here caches a derived value except the config row, so each property read recomputes from
/// the current state of the managers and config.
/// </summary>
public class EquipmentInfo
{
    /// <summary>
    /// Assigned by every constructor, so it is never null afterwards; it holds either the server's
    /// item data or the few fields the type-id constructors fill in.
    /// </summary>
    private EquipmentServerData equipmentData;
    /// <summary>
    /// Filled the first time the EquipmentRef property is read. A few members read this field
    /// directly, so they see null until that first read.
    /// </summary>
    private EquipmentRef equipmentRef;

    protected EquipmentBelongTo equipmentBelongTo;
    /// <summary>
    /// Set by the type-id constructors to the config gs plus LV at that moment. The constructors
    /// taking item_des leave it at 0, and the GS property below computes its value separately.
    /// </summary>
    protected int gs;
    /// <summary>
    /// Assigned only by the item_des constructor and exposed read-only through IsGotSeverdata.
    /// </summary>
    protected bool isGotSeverdata = false;
    protected bool isChangeMount = false;

    private bool isLocked = false;
    /// <summary>
    /// Defaults to true, which makes LV and Star read the inventory manager's slot data. When
    /// false, they read the level and star carried in the item's own data.
    /// </summary>
    private bool isSelf = true;
    public bool IsSelf
    {
        get { return isSelf;}
        set { isSelf = value; }
    }

    public int GuildBoxID { get; set; }

    /// <summary>
    /// Raised by SetBelongTo and the IsLocked setter, and only when the value changes. A null
    /// delegate means no listener is attached.
    /// </summary>
    public Action OnPropertyUpdate;

    /// <summary>
    /// Each type-id constructor reads EquipmentRef, so the config row is cached from the start. The
    /// instance id stays 0, which BelongToMainPlayer and IsArm treat as having no server instance.
    /// </summary>
    public EquipmentInfo(int _eid, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;

        equipmentBelongTo = _belongTo;
        if (EquipmentRef != null)
        {
            // A snapshot only: LV is read now, so later slot upgrades do not reach this field. For
            // example, config gs 120 and slot level 5 give 125.
            gs = EquipmentRef.gs + LV;
        }
    }


    /// <summary>
    /// Same as the constructor above, plus a stack count that StackCurCount and TotalPrice read.
    /// </summary>
    public EquipmentInfo(int _eid, int _num, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;

        equipmentBelongTo = _belongTo;
        if (EquipmentRef != null)
        {
            gs = EquipmentRef.gs + LV;
        }
    }

    /// <summary>
    /// The only type-id constructor that sets the instance id, which lets BelongToMainPlayer and
    /// IsArm query the inventory.
    /// </summary>
    public EquipmentInfo(int _eid, int _instanceID, int _num, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;

        equipmentBelongTo = _belongTo;

        equipmentData.eid = _instanceID;

        if (EquipmentRef != null)
        {
            gs = EquipmentRef.gs + LV;
        }
    }

    /// <summary>
    /// Also sets isGray, which no other member of the class assigns.
    /// </summary>
    public EquipmentInfo(int _eid, int _num, bool _isGray, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;

        equipmentBelongTo = _belongTo;
        isGray = _isGray;
        if (EquipmentRef != null)
        {
            gs = EquipmentRef.gs + LV;
        }
    }


    /// <summary>
    /// Builds from a network item description. EquipmentRef is not read here, so the config cache
    /// stays empty until some property asks for it.
    /// </summary>
    public EquipmentInfo(st.net.NetBase.item_des _info, bool _isGotSeverdata = false)
    {
        equipmentData = new EquipmentServerData(_info);
        isGotSeverdata = _isGotSeverdata;
        // Positions 10000 through 10010 inclusive mark the item as equipped. Any other position
        // leaves the owner at the enum's default value.
        if (_info.pos >= 10000 && _info.pos <= 10010)
            equipmentBelongTo = EquipmentBelongTo.EQUIP;
    }

    /// <summary>
    /// Same source as above, but the caller chooses the owner instead of having it derived from the
    /// position; isGotSeverdata stays false.
    /// </summary>
    public EquipmentInfo(st.net.NetBase.item_des _info, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData(_info);
        equipmentBelongTo = _belongTo;       
    }

    protected EquipmentRef EquipmentRef
    {
        get
        {
            // Lazy lookup by type id. A null result is not cached, so a type with no config row
            // repeats the lookup on every read.
            if (null != equipmentRef)
            {
                return equipmentRef;
            }

            equipmentRef = ConfigMng.Instance.GetEquipmentRef(equipmentData.etype);
            return equipmentRef;
        }
    }

    public bool IsCanTip
    {
        get {
            // Reads the cached field rather than the EquipmentRef property, so the result is false
            // until another member has triggered the lookup.
            if (equipmentRef == null)
                return false;
            return equipmentRef.prompt;
        }
    }

    public bool IsGotSeverdata
    {
        get { return isGotSeverdata; }
    }

    public bool IsChangeMount
    {
        get { return isChangeMount; }
        set { isChangeMount = value; }
    }

    public void SetBelongTo(EquipmentBelongTo _belongTo)
    {
        // The owner is assigned and OnPropertyUpdate raised only on a real change; passing the
        // current value does nothing.
        if (BelongTo != _belongTo)
        {
            BelongTo = _belongTo;
            if (OnPropertyUpdate != null)
            {
                OnPropertyUpdate();
            }
        }
    }

    public int InstanceID
    {
        // Server instance id; 0 for items built from a type id without one.
        get { return equipmentData.eid; }
    }

    //EID：Equip ID
    public int EID
    {
        get { return equipmentData.etype; }
    }

    //epos：位置
    public int Postion
    {
        get { return equipmentData.epos; }
    }

    //强化等级
    public int LV
    {
        get
        {
            int level = 0;
            // When IsSelf is true, the level belongs to the equipment slot, not to the item:
            // partDic is keyed by the config slot. A missing config row, manager or slot entry
            // gives 0.
            if (IsSelf)
            {
                if (EquipmentRef != null && GameCenter.inventoryMng != null && GameCenter.inventoryMng.partDic.ContainsKey(EquipmentRef.slot))
                {
                    level = GameCenter.inventoryMng.partDic[EquipmentRef.slot].lev;
                }
            }
            else
            {
                // Otherwise the level stored in the item's own data is used.
                level = equipmentData.Lev;
            }
            return level;
        }
    }

    //魂器强化等级
    public int starSoulLevel
    {
        get
        {
            // Only items whose config slot is the star-soul slot report a level here. It comes
            // from the item's data whatever IsSelf says; every other item gives 0.
            if (EquipmentRef!=null && EquipmentRef.slot==EquipSlot.starsoul && equipmentData!=null)
            {
                return equipmentData.Lev;
            }
            return 0;
        }
    } 
    
    //升星
    public int Star
    {
        get
        {
            int star = 0;
            // Mirrors LV: the slot's star from the inventory when IsSelf is true, the item's own
            // star otherwise, and 0 when the slot has no entry.
            if (IsSelf)
            {
                if (EquipmentRef != null && GameCenter.inventoryMng != null && GameCenter.inventoryMng.partDic.ContainsKey(EquipmentRef.slot))
                {
                    star = GameCenter.inventoryMng.partDic[EquipmentRef.slot].star;
                }
            }
            else
            {
                star = equipmentData.star;
            }
            return star;
        }
    }

    public float WeaponScale
    {
        get
        {
            // A missing config row gives scale 1, which leaves the weapon at its natural size.
            if (EquipmentRef == null)
                return 1;
            return EquipmentRef.weaponScale;
        }
    }

    public int EquOne
    {
        get 
        {
            // A nonzero server roll wins. 0 means nothing was rolled, and then the config's
            // attrType entry at the same index is used if the list is long enough, else 0. EquTwo,
            // EquThree and EquFour follow the same rule with indexes 1, 2 and 3.
            if (equipmentData.equOne != 0)
            {
                return equipmentData.equOne;
            }
            else
            {
                if(EquipmentRef!=null && EquipmentRef.attrType.Count >= 1)
                   return EquipmentRef.attrType[0];
            }
            return 0;
        }
    }

    public int EquTwo
    {
        get
        {
            if (equipmentData.equTwo != 0)
            {
                return equipmentData.equTwo;
            }
            else
            {
                if(EquipmentRef != null && EquipmentRef.attrType.Count >= 2)
                    return EquipmentRef.attrType[1];
            }
            return 0;
        }
    }

    public int EquThree
    {
        get
        {
            if (equipmentData.equThree != 0)
            {
                return equipmentData.equThree;
            }
            else
            {
                if(EquipmentRef != null && EquipmentRef.attrType.Count >= 3)
                    return EquipmentRef.attrType[2];
            }
            return 0;
        }
    }

    public int EquFour
    {
        get
        {
            if (equipmentData.equFour != 0)
            {
                return equipmentData.equFour;
            }
            else
            {
                if(EquipmentRef != null && EquipmentRef.attrType.Count >= 4)
                    return EquipmentRef.attrType[3];
            }
            return 0;
        }
    }

    // 突破状态
    public int BreakState
    {
        get 
        {
            int breakValue = 0;
            // Unlike LV and Star, this ignores IsSelf and always reads the slot's break state; it
            // is 0 when the slot has no entry.
            if (EquipmentRef != null && GameCenter.inventoryMng.partDic.ContainsKey(EquipmentRef.slot))
            {
                breakValue = GameCenter.inventoryMng.partDic[EquipmentRef.slot].breakState;
            }
            return breakValue;
        }
    }

    public EquipmentFamily Family
    {
        get
        {
            // Items without config count as jewelry, so IsEquipment reports true for them.
            if (EquipmentRef == null)
            {
                return EquipmentFamily.JEWELRY;
            }
            return (EquipmentFamily)EquipmentRef.family;
        }
    }

    public bool IsEquipment
    {
        get
        {
            // True for the weapon, armor and jewelry families only.
            if(Family==EquipmentFamily.WEAPON || Family==EquipmentFamily.ARMOR || Family==EquipmentFamily.JEWELRY)
            {
                return true;
            }

            return false;
        }
    }

    public List<BoneEffectRef> BoneEffectList
    {
        // Reads the cached field, so it returns a fresh empty list until EquipmentRef has been
        // read. After that it returns the config row's own list.
        get { return equipmentRef == null ? new List<BoneEffectRef>() : equipmentRef.boneEffectList; }
    }

    public string FamilyName
    {
        get 
        {
            // Each family has its own text-replace config entry that holds the display name. A
            // missing entry, or a family not listed here, gives an empty string.
            switch (Family)
            {
                case EquipmentFamily.WEAPON:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(42);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.ARMOR:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(43);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.JEWELRY:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(44);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.COSMETIC:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(45);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.PET:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(46);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.POTION:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(47);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.MATERIAL:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(48);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.TASK:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(49);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.GEM:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(50);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.MOUNT:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(51);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.NORMAL:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(52);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.CONSUMABLES:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(53);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.ENTOURAGE:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(54);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.WING:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(106);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                case EquipmentFamily.RING:
                    {
                        TextReplaceConfigRef report = ConfigMng.Instance.GetTextReplaceConfigRef(107);
                        if (report != null)
                        {
                            return report.textReplace;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                default:
                    return string.Empty;
            }
        }
    }

    public EquipSlot Slot
    {
        get
        {
            // Items without config report head. BelongToMainPlayer and IsArm exclude head, so such
            // items never count as in the bag or worn.
            if (EquipmentRef == null)
            {
                return EquipSlot.head;
            }

            return (EquipSlot)EquipmentRef.slot;
        }
    }

    public ShowType ShowType
    {
        get
        {
            // A missing config row gives ShowType.NO.
            if (EquipmentRef == null)
            {
                return ShowType.NO;
            }
            return (ShowType)EquipmentRef.showType;
        }        
    }

    public float PreviewScale
    {
        get
        {
            // A missing config row gives scale 1, a neutral preview size.
            if (EquipmentRef == null)
            {
                return 1;
            }
            return EquipmentRef.previewScale;
        }
    }

    public int PropLv
    {
        get
        {
            // A missing config row gives 1 here, not 0.
            if (EquipmentRef == null)
            {
                return 1;
            }
            return EquipmentRef.propLv;
        }
    }

    public string EquipRankLev
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            return EquipmentRef.rank_level;
        }
    }

    /// <summary>
    /// Upper bound for the strengthen level; CanStreng requires LV to be below it, so 0 for a
    /// missing row blocks strengthening.
    /// </summary>
    public int MaxPowerLvValue
    {
        get
        {
            if (EquipmentRef == null)
            {
                return 0;
            }
            return EquipmentRef.maxPowerLv;
        }
    }

    public Vector3 PreviewPosition
    {
        // A missing config row gives Vector3.zero; PreviewRotation below uses the same fallback.
        get
        {
            if (EquipmentRef != null)
            {
                return EquipmentRef.previewPositon;
            }
            else
            {
                return Vector3.zero;
            }
        }
    }

    public Vector3 PreviewRotation
    {
        get
        {
            if (EquipmentRef != null)
            {
                return EquipmentRef.previewRotation;
            }
            else
            {
                return Vector3.zero;
            }
        }
    }

    public string FightWeaponPointName
    {
        get
        {
            // Attach-point names return an empty string without config, so callers need to handle
            // a missing point name. The same holds for UnFightWeaponPointName.
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            return EquipmentRef.bPoint;
        }
    }

    public string UnFightWeaponPointName
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            return EquipmentRef.rPoint;
        }
    }

    public int ServerResID
    {
        get
        {
            // Reads the cached field, so it gives 0 until EquipmentRef has been looked up.
            if (equipmentRef == null)
            {
                return 0;
            }
            return equipmentRef.serverResId;
        }
    }

    #region 战力计算
    /// <summary>
    /// Full gear score: base, level bonus, star bonus and every rolled attribute. Each term is
    /// truncated to int on its own before it is added.
    /// </summary>
    public int GS
    {
        get
        {
            AttributeTypeRef attr = null;
            // The weight is that of the first config attribute's type row. It falls back to 1 when
            // the config lists no attribute or the type row is missing.
            if (AttributePairList.Count > 0)
            {
                attr = ConfigMng.Instance.GetAttributeTypeRef(AttributePairList[0].tag);
            }
            int weight = attr != null ? attr.weight : 1;

            int gs = 0;
            // Example: base gs 100, improve addAttr 10 and weight 2 give 120. A star propRate of
            // 0.1 then adds (int)(100 × 0.1) = 10, for 130.
            gs += (int)(EquipmentRef.gs + ConfigMng.Instance.GetImproveRef(LV).addAttr * weight);
            gs += (int)(EquipmentRef.gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate);
            // Each rolled attribute adds its own gs plus that gs scaled by the star rate; unrolled
            // slots (0) add nothing. For example, rolled gs 40 at rate 0.1 adds 44.
            if (equipmentData.equOne != 0)
            {
                gs += (int)(ConfigMng.Instance.GetRandPropRef(equipmentData.equOne).gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate + ConfigMng.Instance.GetRandPropRef(equipmentData.equOne).gs);
            }
            if (equipmentData.equTwo != 0)
            {
                gs += (int)(ConfigMng.Instance.GetRandPropRef(equipmentData.equTwo).gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate + ConfigMng.Instance.GetRandPropRef(equipmentData.equTwo).gs);
            }
            if (equipmentData.equThree != 0)
            {
                gs += (int)(ConfigMng.Instance.GetRandPropRef(equipmentData.equThree).gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate + ConfigMng.Instance.GetRandPropRef(equipmentData.equThree).gs);
            }
            if (equipmentData.equFour != 0)
            {
                gs += (int)(ConfigMng.Instance.GetRandPropRef(equipmentData.equFour).gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate + ConfigMng.Instance.GetRandPropRef(equipmentData.equFour).gs);
            }
            return gs;
        }
    }
    /// <summary>
    /// The bare config gear score, which IsBetter and IsLower compare.
    /// </summary>
    public int BaseGS
    {
        get
        {
            return EquipmentRef.gs;
        }
    }
    /// <summary>
    /// The same base, level and star part as GS, without the rolled attributes. For an item with no
    /// rolls, both give the same number.
    /// </summary>
    public int EquipGs
    {
        get
        {
            AttributeTypeRef attr=null;
            if (AttributePairList.Count > 0)
            {
                attr = ConfigMng.Instance.GetAttributeTypeRef(AttributePairList[0].tag);
            }
            int weight = attr != null ? attr.weight : 1;

            int gs = 0;
            gs += (int)(EquipmentRef.gs + ConfigMng.Instance.GetImproveRef(LV).addAttr * weight);
            gs += (int)(EquipmentRef.gs * ConfigMng.Instance.GetStarLevelRef(Star).propRate);

            return gs;
        }
    }

    /// <summary>
    /// Returns the other item's full GS; none of this item's state is used.
    /// </summary>
    public int InheritOther(EquipmentInfo other)
    {
        int gs = other.GS;
        return gs;
    }
    #endregion

    public string ModelName
    {
        get
        {
            // Lowercased model name, or "0" without config. HasModel treats "0" as no model.
            return (EquipmentRef != null) ? EquipmentRef.equip_model.ToLower() : "0";
        }
    }

    public string ShortUrl
    {
        get 
        {
            // Builds the path from "Item/" plus the lowercased model name, resolved against the
            // persistent data path type.
            return AssetMng.GetPathWithExtension("Item/" + EquipmentRef.equip_model.ToLower(), AssetPathType.PersistentDataPath);
        }
    }

    public bool WillChangeRender
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            // The head slot and any slot value of 17 or more do not change the rendered model.
            // Other slots do, and no config means no change.
            if (EquipmentRef.slot == EquipSlot.head || (int)EquipmentRef.slot >= 17)
            {
                return false;
            }
            return true;
        }
    }

    public int OldSort
    {
        get 
        {
            return EquipmentRef != null ? EquipmentRef.oldSort : 0;
        }
    }

    public string IconName
    {
        get
        {
            return EquipmentRef == null ? string.Empty : EquipmentRef.item_res;
        }
    }

    public string ItemName
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.name : string.Empty;
        }
    }


    public int StackMaxCount
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.max : 0;
        }
    }

    public int StackCurCount
    {
        get
        {
            // The stack count from the server data or a constructor; 0 when the constructor took
            // no count.
            return equipmentData.num;
        }
    }

    public EquipmentBelongTo BelongTo
    {
        get
        {
            return equipmentBelongTo;
        }
        // Subclasses can set the owner here without raising OnPropertyUpdate; code outside the
        // class goes through SetBelongTo.
        protected set
        {
            equipmentBelongTo = value;
        }
    }

    public bool BelongToMainPlayer
    {
        get
        {
            bool isBelong = false;
            // Head and count slots are excluded, and without config the slot is head, so such
            // items are never reported as in the bag.
            if (Slot != EquipSlot.head && Slot != EquipSlot.count)
            {
                // An instance id of 0 means no server instance, so the bag is not asked.
                if (InstanceID != 0)
                {
                    isBelong = GameCenter.inventoryMng.IsInBag(InstanceID);
                }
            }

            return isBelong;
        }
    }

    public bool IsArm
    {
        get
        {
            bool isArm = false;
            if (Slot != EquipSlot.head && Slot != EquipSlot.count)
            {
                if (InstanceID != 0)
                {
                    // Passes both the slot and the instance id to the inventory's IsArm check,
                    // under the same head, count and zero-id exclusions as above.
                    isArm = GameCenter.inventoryMng.IsArm(Slot, InstanceID);
                }
            }

            return isArm;
        }
    }

    public int PetExp
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.petExp : 0;
        }
    }

    //品质
    public int Quality
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.quality : 0;
        }
    }

    public int Price
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.price : 0;
        }
    }

    public int MarketPrice
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.marketPrice : 0;
        }
    }

    public List<int> QuickBuy
    {
        get
        {
            // A missing config row gives a new empty list, so callers can iterate without a null
            // check.
            return (null != EquipmentRef) ? EquipmentRef.quickBuy : new List<int>();
        }
    }

    public int TotalPrice
    {
        get
        {
            // For example, unit price 5 with a stack of 20 gives 100. A missing config row makes
            // the price 0 and so the total 0.
            return Price * StackCurCount;
        }
    }

    //回收类型
    public GoodsRecycleType RecycleType
    {
        get
        {
            if (null == EquipmentRef)
            {
                return GoodsRecycleType.NO;
            }
            return EquipmentRef.recycleType;
        }
    }

    public int SynthesisItemID
    {
        get
        {
            if (null == EquipmentRef)
            {
                return 0;
            }
            return EquipmentRef.openConsume;
        }
    }

    public bool CanSynthesis
    {
        get
        {
            // True when the config names a consume item; with no config, SynthesisItemID is 0 and
            // this is false.
            return (SynthesisItemID != 0);
        }
    }

    public int SynthesisNeedNumb
    {
        get
        {
            if (null == EquipmentRef)
            {
                return 0;
            }
            return EquipmentRef.openConsumeNum;
        }
    }

    public int SuitID
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.suitId : 0;
        }
    }

    public bool HasModel()
    {
        if (null == EquipmentRef)
        {
            return false;
        }
        // A model counts only when the name is neither empty nor "0", the same "0" that ModelName
        // returns for a missing config row.
        return EquipmentRef.equip_model != string.Empty && EquipmentRef.equip_model != "0";
    }

    public int DiamondPrice
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.diamonPrice : 0;
        }
    }

    public int PassiveSkillId
    {
        get
        {
            return (null != EquipmentRef) ? EquipmentRef.passiveSkillId : 0;
        }
    }

    //品质颜色
    public Color ItemColor
    {
        get
        {
            if (null == EquipmentRef)
            {
                return Color.white;
            }

            // Quality numbers map to colours in GetQualityColor, and unknown qualities give white.
            return GetQualityColor(EquipmentRef.quality);
        }
    }

    public string ItemStrColor
    {
        get
        {
            if (null == EquipmentRef)
            {
                // A black tag is used without config, whereas ItemColorStr falls back to white for
                // unknown qualities.
                return "[000000]";
            }

            return ItemColorStr(EquipmentRef.quality);
        }
    }

    //返回累加属性的可以加几条
    public int AdditivePropNum
    {
        get
        {
            // Qualities 1 to 5 allow quality minus one additive attributes; for example, quality 4
            // allows 3. Any other value, including 0 for a missing config row, allows 0.
            switch (Quality)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 3;
                case 5:
                    return 4;
                default:
                    return 0;

            }
        }
    }

    //品质box资源
    public string QualityBox
    {
        get
        {
            if (null == EquipmentRef)
            {
                return string.Empty;
            }

            // Quality 1 to 5 picks a frame sprite name. Any other quality falls back to the white
            // frame, but a missing config row gives an empty name.
            switch (EquipmentRef.quality)
            {
                case 1:
                    return "Icon_Quality_White";
                case 2:
                    return "Icon_Quality_lv";
                case 3:
                    return "Icon_Quality_lan";
                case 4:
                    return "Icon_Quality_zi";
                case 5:
                    return "Icon_Quality_cheng";
                default:
                    return "Icon_Quality_White";
            }
        }
    }

    //品质名称
    public string QualityName
    {
        get
        {
            if (null == EquipmentRef)
            {
                return string.Empty;
            }

            // Uses the same mapping as the static GetQualityName, so qualities outside 1 to 7 give
            // an empty string.
            return GetQualityName(EquipmentRef.quality);
        }
    }

    //是否绑定
    public bool IsBind
    {
        // Only the value 1 counts as bound; any other value reads as unbound.
        get { return (equipmentData.ebind == 1); }
    }

    public EquipmentBindType BindType
    {
        get
        {
            // Casts the config's bind number straight to the enum, with no fallback for a missing
            // row.
            return (EquipmentBindType)EquipmentRef.bind;
        }
    }

    public int NeedProf
    {
        get
        {
            if (EquipmentRef == null)
            {
                // -1 marks a missing config row, as opposed to a real profession requirement.
                return -1;
            }
            return EquipmentRef.req_prof;
        }
    }

    public bool Market
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            // True only with a config row whose market value is nonzero.
            return (MarketNum != 0);
        }
    }

    public int MarketNum
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.market; }
    }

    public int UseReqLevel
    {
        get
        {
            if (EquipmentRef == null)
            {
                return 0;
            }
            return EquipmentRef.req_lv;
        }
    }

    public string Description
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            return EquipmentRef.des;
        }
    }

    public bool CanUseBatch
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            // Any positive multi_open value allows batch use.
            return EquipmentRef.multi_open > 0;
        }
    }

    public List<AttributePair> AttributePairList
    {
        get
        {
            if (null == EquipmentRef)
            {
                return null;
            }
            return EquipmentRef.attributePairList;
        }
    }

    /// <summary>
    /// Exposed through NeedDetailed at the end of the class; nothing else in this class reads it.
    /// </summary>
    protected bool needDetailed = false;
    public int countExtraAttr
    {
        get
        {
            if (null != equipmentRef)
            {
                // Checks the profNum text for the digit 3, then 2, then 1, and the highest found
                // wins; for example, "1,3" gives 3. It reads the cached field, so it gives 0 until
                // EquipmentRef has been looked up.
                if (equipmentRef.profNum.IndexOf("3") != -1)
                {
                    return 3;
                }
                else if (equipmentRef.profNum.IndexOf("2") != -1)
                {
                    return 2;
                }
                else if (equipmentRef.profNum.IndexOf("1") != -1)
                {
                    return 1;
                }
            }
            return 0;
        }
    }

    public bool CanUse
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            // An item is usable when its config gives an action other than None.
            return ActionType != EquipActionType.None;
        }
    }

    public bool CanDiscard
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            return (EquipmentRef.discard > 0);
        }
    }

    public bool IsLocked
    {
        get
        {
            return isLocked;
        }
        set
        {
            // Like SetBelongTo, it writes and raises OnPropertyUpdate only when the value changes.
            if (isLocked != value)
            {
                isLocked = value;
                if (OnPropertyUpdate != null)
                {
                    OnPropertyUpdate();
                }
            }
        }
    }

    public bool CanSell
    {
        get
        {
            // Any nonzero business value allows selling; no config means the item cannot be sold.
            return EquipmentRef != null ? (EquipmentRef.business != 0) : false;
        }
    }

    public EquipActionType ActionType
    {
        get
        {
            return EquipmentRef == null ? EquipActionType.None : EquipmentRef.action;
        }
    }

    public int OpenRewardBoxId
    {
        // openCostNum must hold at least two entries: the first is returned as the box id and the
        // second, in OpenRewardBoxNum, as the count. Shorter lists give 0.
        get { return EquipmentRef != null ? (EquipmentRef.openCostNum.Count > 1 ? EquipmentRef.openCostNum[0] : 0) : 0; }
    }

    public int OpenRewardBoxNum
    {
        get { return EquipmentRef != null ? (EquipmentRef.openCostNum.Count > 1 ? EquipmentRef.openCostNum[1] : 0) : 0; }
    }



    public int ActionArg
    {
        get
        {
            if (EquipmentRef == null)
            {
                // -1 marks a missing config row.
                return -1;
            }
            return EquipmentRef.action_arg;
        }
    }

    //使用是否有条件
    public bool UseNoCondition
    {
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }

            // The loop returns on its first element, so only the first entry decides: 0 means no
            // condition. An empty list also counts as no condition.
            foreach (int v in EquipmentRef.conditionsItem)
            {
                return v == 0;
            }
            return true;
        }
    }

    public OpenShow CurOpenShow
    {
        get
        {
            if (null == EquipmentRef)
            {
                return OpenShow.None;
            }

            // A missing config row gives OpenShow.None.
            return EquipmentRef.openShow;
        }
    }

    //锻造相关
    //是否可以强化

    public bool CanStreng
    {
        get
        {
            // Needs forging sub-function 1 open and a slot level below the config's maximum. The
            // level comes from LV, so with IsSelf true it is the slot's level.
            return GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 1) && LV < MaxPowerLvValue;
        }
    }

    public bool IsInBreak //当前等级上进行突破
    {
        get
        {
            // A break is due when the current level equals its improve row's break level and the
            // slot has not broken yet. For example, level 20 with breakLvl 20 and BreakState 0 is
            // in break.
            int level = ConfigMng.Instance.GetImproveRef(LV).breakLvl;
            return BreakState == 0 && LV == level && CanStreng;
        }
    }

    //强化需要材料
    public int StrengItemID
    {
        get
        {
            int ret = 0;

            // During a break the material comes from the current level's improve row, otherwise
            // from the next level's row. The result is -1 if that row is missing and 0 when
            // strengthening is not possible.
            if (CanStreng)
            {
                if (IsInBreak)
                {
                    ImproveRef improve = ConfigMng.Instance.GetImproveRef(LV);
                    ret = improve == null ? -1 : improve.breakItemId;
                }
                else
                {
                    ImproveRef improve = ConfigMng.Instance.GetImproveRef(LV + 1);
                    ret = improve == null ? -1 : improve.breakItemId;
                } 
            }
            return ret;
        }
    }

    //强化需要材料数目
    public int StrengItemNumb
    {
        get
        {
            int ret = 0;
            if (CanStreng)
            {
                // Uses the same row choice as StrengItemID: the current level during a break, the
                // next level otherwise, with -1 for a missing row and 0 when strengthening is
                // closed.
                if (IsInBreak)
                {
                    ImproveRef improve = ConfigMng.Instance.GetImproveRef(LV);
                    return improve == null ? -1 : improve.breakItemNum;
                }

                ImproveRef ImproveRef = ConfigMng.Instance.GetImproveRef(LV + 1);
                return ImproveRef == null ? -1 : ImproveRef.breakItemNum;
            }
            return ret;
        }
    }

    //强化需要花费金币
    public int StrengCost
    {
        get
        {

            // The gold cost always comes from the next level's row, even during a break, truncated
            // to int; 0 if the row is missing.
            ImproveRef ImproveRef = ConfigMng.Instance.GetImproveRef(LV + 1);
            return ImproveRef != null ? (int)ImproveRef.multy : 0;

        }
    }

    //判定强化是否满足条件
    public bool IsSatisfyStreng
    {
        get
        {
            // Everything must hold: strengthening open, a known material with enough in the bag,
            // enough gold, and the item level below the player's level. The -1 checks reject a
            // missing improve row.
            return CanStreng 
                && StrengItemID != -1
                && StrengItemNumb <= GameCenter.inventoryMng.GetNumberByType(StrengItemID)
                && StrengCost <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount
                && LV < GameCenter.mainPlayerMng.MainPlayerInfo.Level
                && StrengItemNumb != -1;
        }
    }

    //升星
    //可以升星
    public bool CanStarUp
    {
        get
        {

            // Needs forging sub-function 2 open and a star below the limit held in parameter
            // config 128.
            return GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 2) && Star < ConfigMng.Instance.GetParaRef(128).val;
        }
    }

    //升星需要材料
    public int StarUpNeedItem
    {
        get
        {
            int ret = 0;

            if (CanStarUp)
            {
                // The material comes from the next star's row: the weapon slot uses the weapon
                // item and every other slot uses the other item. It is 0 when star-up is closed.
                if (Slot == EquipSlot.weapon)
                {
                    ret = ConfigMng.Instance.GetStarLevelRef(Star + 1).weaponNeedItem;
                }
                else
                {
                    ret = ConfigMng.Instance.GetStarLevelRef(Star + 1).otherNeedItem;
                }
            }
            return ret;
        }
    }

    //升星需要材料数目
    public int StarUpNeedNumb
    {
        get
        {
            int ret = 0;

            if (CanStarUp)
            {
                if (Slot == EquipSlot.weapon)
                {
                    // Both branches read the same count field, so weapons and other slots need the
                    // same number.
                    ret = ConfigMng.Instance.GetStarLevelRef(Star + 1).needItemNum;
                }
                else
                {
                    ret = ConfigMng.Instance.GetStarLevelRef(Star + 1).needItemNum;
                }
            }
            return ret;
        }
    }

    //升级消耗元宝的数目
    public int StarUpCost
    {
        get
        {
            int ret = 0;
            if (CanStarUp)
            {
                // The coin cost for the next star, or 0 when star-up is closed.
                ret = ConfigMng.Instance.GetStarLevelRef(Star + 1).needCoin;
            }
            return ret;
        }
    }

    //判定星级提升是否满足条件
    public bool IsSatisfyStarUp
    {
        get
        {
            // With star-up open, compares the required count and coin cost against the bag count
            // of the material and the player's gold.
            return CanStarUp && StarUpNeedNumb <= GameCenter.inventoryMng.GetNumberByType(StarUpNeedItem) && StarUpCost <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
        }
    }

    //镶嵌是否可以升级    
    public bool IsInlayCanUpdate
    {
        get
        {
            bool inlayCanUpdate = false;
            // Needs forging sub-function 3 open as well as upgrade material for some gem of this
            // slot.
            inlayCanUpdate = IsHaveDiamondUpMaterial 
                && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 3);
            return inlayCanUpdate;
        }
    }

    //当前部位能够使用的宝石小于当前已经镶嵌的宝石并且当前部位所有宝石中有宝石没有达到最终的等级则返回真
    protected bool IsHaveDiamondUpMaterial
    {
        get
        {
            // Walks the gem types configured for this item's slot and returns on the first one
            // that can be raised.
            List<DiamondRef> diamondRefList = ConfigMng.Instance.GetLevDiamondList((int)Slot);
            DiamondRef diamondRef = null;
            if (diamondRefList != null)
            {
                for (int i = 0; i < diamondRefList.Count; i++)
                {
                    diamondRef = diamondRefList[i];

                    // For a gem the player already has, any upgrade material in the bag counts,
                    // but only while the gem is below its maximum level.
                    if (GameCenter.gemMng.GemDictionary.ContainsKey(diamondRefList[i].id))
                    {

                        GemInfo gemInfo = GameCenter.gemMng.GemDictionary[diamondRefList[i].id];
                        if (diamondRef != null && gemInfo != null)
                        {
                            List<int> upgradeQuantityList = diamondRef.upgradeQuantityList;

                            for (int j = 0; j < upgradeQuantityList.Count; j++)
                            {
                                if (GameCenter.inventoryMng.GetNumberByType(upgradeQuantityList[j]) > 0 && gemInfo.LV < gemInfo.Maxlv)
                                    return true;
                            }
                        }
                    }
                    else
                    {
                        // For a gem the player does not have, any material in the bag counts once
                        // the player's level reaches the gem's open level.
                        if (diamondRef != null)
                        {
                            List<int> upgradeQuantityList = diamondRef.upgradeQuantityList;

                            for (int j = 0; j < upgradeQuantityList.Count; j++)
                            {
                                if (GameCenter.inventoryMng.GetNumberByType(upgradeQuantityList[j]) > 0
                                    && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= diamondRef.openLev)
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }

    //是否可以镶嵌宝石
    public bool IsCanIntoGem
    {
        get
        {
            return GemIntoOpen && IsCanIntoGemOrUpGem;
        }
    }

    //镶嵌功能是否开启
    public bool GemIntoOpen
    {
        get
        {
            return GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 5);
        }
    }

    public bool IsCanIntoGemOrUpGem
    {
        get
        {
            // Gathers the inlay stones configured for this slot that are in the bag. Only their
            // count is used below; with no slot row the list is empty and the result is false.
            GemIntoRef gemIntoRef = ConfigMng.Instance.GetGemIntoRefFormSlot((int)Slot);
            List<int> gemIntoStones = gemIntoRef != null ? gemIntoRef.needItemList : new List<int>();
            List<int> canUseGemIntoStone = new List<int>();
            for (int i = 0; i < gemIntoStones.Count; i++)
            {
                int numb = GameCenter.inventoryMng.GetNumberByType(gemIntoStones[i]);
                if (numb != 0)
                {
                    canUseGemIntoStone.Add(gemIntoStones[i]);
                }
            }

            if (GameCenter.gemMng.GemIntoDic.ContainsKey((int)Slot))
            {
                Dictionary<int, GemInfo> gemDic = GameCenter.gemMng.GemIntoDic[(int)Slot];
                // Inlay holes are numbered 1 through 6. An empty hole (GemIntoData 0) plus at
                // least one usable stone is enough.
                for (int j = 1; j <= 6; j++)
                {
                    if (gemDic.ContainsKey(j))
                    {
                        GemInfo gemInfo = gemDic[j];
                        if (gemInfo != null)
                        {
                            if (gemInfo.GemIntoData == 0 && canUseGemIntoStone.Count > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }


    public List<int> SourceList
    {
        get
        {
            return (null == EquipmentRef) ? null : EquipmentRef.sourceList;
        }
    }

    public int UseLimitGroup
    {
        get
        {
            return (null == EquipmentRef) ? 0 : EquipmentRef.useLimitGroup;
        }
    }

    //是否需要倒计时功能
    public bool IsNeedCountTime
    {
        get
        {
            if (null == EquipmentRef)
            {
                return false;
            }
            return (EquipmentRef.useTimeCount > 0);
        }
    }

    //返回剩余时间，无倒计时也返回0
    public uint CountTime
    {
        get
        {
            // Reads the cached field, so it gives 0 until EquipmentRef has been looked up.
            if (null != equipmentRef)
            {
                uint time = 0;
                //服务器多少秒
                //客户端多少秒
                //服务器操作时间的秒
                if (equipmentRef.useTimeCount > 0)
                {
                    // Remaining seconds = useTimeCount minus the main player's current time, plus
                    // the countTime stored on the item. With useTimeCount 3600, CurTime 1000 and
                    // countTime 0 this gives 2600. The sum is worked out as a signed value, so a
                    // current time past the sum gives 0.
                    long remain = (long)equipmentRef.useTimeCount - (long)GameCenter.mainPlayerMng.CurTime + (long)equipmentData.countTime;
                    time = remain > 0 ? (uint)remain : 0;
                }
                // Items without a configured countdown always report 0 remaining.
                return equipmentRef.useTimeCount > 0 ? time : 0;
            }

            return 0;
        }
    }

    public bool IsBetter(EquipmentInfo _info)
    {
        if (_info == null)
        {
            return false;
        }
        // Compares base gear score only when this item passes the class check for the main
        // player's profession; otherwise it is never better. A null argument gives false.
        if (InventoryUtility.CheckClass(this, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
        {
            return BaseGS > _info.BaseGS;
        }
        else
        {
            return false;
        }

    }

    public bool IsLower(EquipmentInfo _info)
    {
        if (_info == null)
        {
            return false;
        }
        // Mirrors IsBetter with the comparison reversed, so two items with equal BaseGS are
        // neither better nor lower.
        if (InventoryUtility.CheckClass(this, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
        {
            return BaseGS < _info.BaseGS;
        }
        else
        {
            return false;
        }

    }

    public static string ItemColorStr(int _quality)
    {
        // Returns a bracketed hex colour tag for labels; qualities 1 to 7 each have a colour, and
        // anything else gives white.
        switch (_quality)
        {
            case 1:
                return "[FFFFFF]";
            case 2:
                return "[A4E66F]";
            case 3:
                return "[76CBF3]";
            case 4:
                return "[C776F3]";
            case 5:
                return "[ff7800]";
            case 6:
                return "[ff0000]";
            case 7:
                return "[ff69B4]";
            default:
                return "[FFFFFF]";
        }
    }

    public static Color GetQualityColor(int _quality)
    {
        // The same colours as ItemColorStr, as Color values built from 0–255 channels divided by
        // 255.
        switch (_quality)
        {
            case 1:
                return Color.white;
            case 2:
                return new Color(164.0f / 255.0f, 230.0f / 255.0f, 111.0f / 255.0f);
            case 3:
                return new Color(118.0f / 255.0f, 203.0f / 255.0f, 243.0f / 255.0f);
            case 4:
                return new Color(199.0f / 255.0f, 118.0f / 255.0f, 243.0f / 255.0f);
            case 5:
                return new Color(1.0f, 120.0f / 255.0f, 0.0f/ 255.0f);
            case 6:
                return new Color(1.0f, 0.0f, 0.0f);
            case 7:
                return new Color(1.0f, 105.0f/255.0f, 180.0f/255.0f);
            default:
                return Color.white;
        }
    }

    public static string UnknownProp()
    {
        // Wraps the placeholder in a colour tag, closes it with [-], and ends with a newline so
        // lines can be appended one after another.
        return "[0099FF]????[-]\n";
    }

    public static Color GetStarColor(int _star)
    {
        // Stars are grouped in bands of ten: 1–10 give white, 11–20 the next colour, and so on up
        // to 51–60 red. Higher stars give gray, and star 0 gives white because (0 - 1) / 10
        // truncates to 0.
        switch ((_star - 1) / 10)
        {
            case 0:
                return Color.white;
            case 1:
                return new Color(195.0f / 255.0f, 1.0f, 58.0f/ 255.0f);
            case 2:
                return new Color(20.0f / 255.0f, 225.0f / 255.0f, 1.0f);
            case 3:
                return new Color(198.0f / 255.0f, 93.0f / 255.0f, 1.0f);
            case 4:
                return new Color(1.0f, 150.0f / 255.0f, 14.0f / 255.0f);
            case 5:
                return Color.red;
            default:
                return Color.gray;
        }
    }

    public static string GetQualityName(int _quality)
    {
        // Quality numbers 1 to 7 map to fixed display names; any other value gives an empty
        // string.
        switch (_quality)
        {
            case 1:
                return "普通";
            case 2:
                return "优质";
            case 3:
                return "精良";
            case 4:
                return "稀有";
            case 5:
                return "传奇";
            case 6:
                return "神话";
            case 7:
                return "泰坦";
            default:
                return string.Empty;
        }
    }  

    /// <summary>
    /// Set only by the constructor that takes a gray flag and read through IsGray.
    /// </summary>
    protected bool isGray = false;
    public bool IsGray { get { return isGray; } }
	public bool NeedDetailed
	{
		get { return needDetailed; }
		set { needDetailed = value;}
	}
}
