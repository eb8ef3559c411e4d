/*
 * Table asset of mastery level costs; each level needs gold plus two consumable lists, each entry
 * an item id and count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroMasteryLevelRefTable : AssetTable
{
    public List<HeroMasteryLevelRef> infoList = new List<HeroMasteryLevelRef>();
}
[Serializable]
public class HeroMasteryLevelRef
{
    public int level;
    public int gold;
    public List<EntourageMasteryProp> consumableOne = new List<EntourageMasteryProp>();
    public List<EntourageMasteryProp> consumableTwo = new List<EntourageMasteryProp>();
}
