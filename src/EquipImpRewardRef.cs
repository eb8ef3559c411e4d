/*
 * Table asset of reward rows tied to an achievement id, each linked to other rows through preId
 * and nextId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipImpRewardRefTable : AssetTable
{
    public List<EquipImpRewardRef> infoList = new List<EquipImpRewardRef>();
}

[Serializable]
public class EquipImpRewardRef
{
    public int id;
    public int attachAchievement;
    public int reward;
    public string des;
    public int preId;
    public int nextId;
}
