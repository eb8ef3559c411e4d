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
    /// Needed because declaring the copy constructor removes the implicit parameterless one.
    /// </summary>
    public AttributePair()
    {
        
    }

    /// <summary>
    /// Field copy: editing the result leaves _temp unchanged. A null _temp throws.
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
    /// Declared for the same reason as AttributePair's empty constructor.
    /// </summary>
    public BoneEffectRef()
    {
        
    }

    public BoneEffectRef(string _boneName,string _effectName)
    {
        boneName = _boneName;
        effectName = _effectName;
    }
}
