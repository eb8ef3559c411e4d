/*
 * Item definitions for props, weapons, armor, equipment and chests, plus two small helper types.
 * AttributePair holds a property tag and value, and BoneEffectRef names a bone and the effect
 * bound to it. EquipmentRef rows keep slot, quality, level and profession requirements, trade and
 * price flags, use and open settings, attribute pairs, bone effects and preview transform values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品的资源配置表
/// 包括：道具，武器，防具，装备，宝箱
/// </summary>
public class EquipmentRefTable : AssetTable
{
    public List<EquipmentRef> infoList = new List<EquipmentRef>();
}
/// <summary>
/// 属性键值对
/// </summary>
[Serializable]
public class AttributePair
{
    public ActorPropertyTag tag;
    public int value;

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so this empty
    /// constructor keeps new AttributePair() valid.
    /// </summary>
    public AttributePair()
    {
        
    }

    /// <summary>
    /// Copies tag and value from _temp; passing null throws a NullReferenceException on the first
    /// field read.
    /// </summary>
    public AttributePair(AttributePair _temp)
    {
        tag = _temp.tag;
        value = _temp.value;
    }
} 

/// <summary>
/// 绑定的部位和特效
/// </summary>
[Serializable]
public class BoneEffectRef
{
    public string boneName;
    public string effectName;

    /// <summary>
    /// Explicit parameterless constructor, kept alongside the two-string one below.
    /// </summary>
    public BoneEffectRef()
    {
        
    }

    /// <summary>
    /// Stores the bone name and effect name exactly as given, without checks.
    /// </summary>
    public BoneEffectRef(string _boneName,string _effectName)
    {
        boneName = _boneName;
        effectName = _effectName;
    }
}

//物品
[Serializable]
public class EquipmentRef
{
    public int id;
    public string name;
    public string des;
    public string item_res;
    public string equip_model;
    public int serverResId;
    public int family;
    public EquipSlot slot;
    public int showType;
    public int quality;
    public int oldSort;
    public int req_lv;
    public int req_prof;
    public string profNum;
    public int propLv;
    public string rank_level;
    public string bPoint;
    public string rPoint;
    public int gs;
    public int maxPowerLv;
    public int max;
    public int bind;
    public int business;
    public int discard;
    public int market;
    public int marketPrice;
    public int price;
    public int diamonPrice;
    public int petExp;
    public int suitId;
    public int passiveSkillId;
    public int useLimitGroup;
    public int useTimeCount;
    public int multi_open;
    public bool prompt;
    public EquipActionType action;
    public int action_arg;
    public int openConsume;
    public int openConsumeNum;
    public List<int> openCostNum = new List<int>();
    public OpenShow openShow;
    public GoodsRecycleType recycleType;
    public List<int> attrType = new List<int>();
    /// <summary>
    /// Attribute pairs for this item; starts as an empty list, as do the other lists here.
    /// </summary>
    public List<AttributePair> attributePairList = new List<AttributePair>();
    public List<BoneEffectRef> boneEffectList = new List<BoneEffectRef>();
    public List<int> conditionsItem = new List<int>();
    public List<int> quickBuy = new List<int>();
    public List<int> sourceList = new List<int>();
    public Vector3 previewPositon;
    public Vector3 previewRotation;
    public float previewScale;
    public float weaponScale;
}
