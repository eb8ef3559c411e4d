/*
 * Table asset of growth config rows: a level and exp value, one int per growth system such as
 * sword, skills, mount, wings, pets and runes, and growth type and value lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowthConfigRefTable : AssetTable
{
    public List<GrowthConfigRef> infoList = new List<GrowthConfigRef>();
}
[System.Serializable]
public class GrowthConfigRef
{
    public int id;
    public int level;
    public int levelExp;
    public int swordLevel;
    public int swordEnergy;
    public int dimensity;
    public int skill;
    public int inscription;
    public int mastery;
    public int ring;
    public int soulLink;
    public int mountLevel;
    public int mountEquip;
    public int mountSkin;
    public int relic;
    public int equipment;
    public int strengThen;
    public int chargeStar;
    public int diamonds;
    public int runes;
    public int petGrowth;
    public int petSkill;
    public int wingLevel;
    public int wingSkin;
    public int achievement;
    public int starSoul;
    public int title;
    public int playerSkin;
    public int yuanshen;

    public List<GrowthType> growTypeList = new List<GrowthType>();
    public List<int> growValueList = new List<int>();
    /// <summary>
    /// Unity serialization does not store Dictionary fields, so growDic is empty after loading
    /// until other code fills it.
    /// </summary>
    public Dictionary<GrowthType, int> growDic = new Dictionary<GrowthType, int>();
}
