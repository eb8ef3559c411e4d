/*
 * Holds the client-side state of one entourage member on top of ActorData. It is filled from
 * either an entourage_list summary or a pt_entourage_info_d011 detail message. The d011
 * constructor and Update run the same steps. They copy the scalar fields, rebuild the equipment
 * and skill maps, overwrite property values, merge fetter records, and then set hasFixed. The
 * parameterless constructor leaves every field at its default.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class EntourageMngData : ActorData
{
    /// <summary>
    /// A fighting entourage has isUsing true, and isActive is always true whenever isUsing is, on
    /// both input paths.
    /// </summary>
    public bool isUsing;
    public bool isActive;
    public int fightValue;
    public Dictionary<int, equip_list> eqDic = new Dictionary<int, equip_list>();
    public Dictionary<int, skill_list> skillDic = new Dictionary<int, skill_list>();
    public int curSoulNum;
    public int curStarNum;
    public int itemId;   
    public FightType fightType;
    public Dictionary<int, entourage_fetter_info> fettersDic = new Dictionary<int, entourage_fetter_info>();
    /// <summary>
    /// Only the d011 paths set this to true; the entourage_list constructor leaves it false.
    /// </summary>
    public bool hasFixed;
    public ulong ownerID;
    public int leftTime;
    public string ownerName;

    public Dictionary<int, entourage_mastery_list> entourageMasteryDic = new Dictionary<int, entourage_mastery_list>();
    public int masteryTotalLev=0;
    
    /// <summary>
    /// Maps a summary entry only, so fightValue, equipment, skills, properties and fetters stay
    /// empty on this path.
    /// </summary>
    public EntourageMngData(entourage_list _data)
    {
        prof = _data.etype;

       itemId = (int)_data.itemType;
       curSoulNum = (int)_data.itemVal;
       curStarNum = _data.estar;
       fightType = (FightType)_data.fightType;
       isUsing = fightType== FightType.FIGHTING;
       isActive = fightType == FightType.GET || isUsing;

        baseValueDic[ActorBaseTag.Level] = (int)_data.lev;  
        curExp = _data.exp;
    }

    public EntourageMngData()
    {
    }

    public EntourageMngData(pt_entourage_info_d011 _info)
    {
        // Clearing first makes both maps hold exactly this message's entries; in a fresh object it
        // has no effect.
        eqDic.Clear();
        skillDic.Clear();

        prof = (int)_info.eType;
        // A raw value of 2 sets isUsing; 1 or 2 sets isActive; any other value leaves both false.
        // The fightType and itemId fields are not set on this path.
        isUsing = _info.fightType == 2;
        isActive = _info.fightType == 1 || isUsing;
        fightValue = (int)_info.fighting;
        curSoulNum = (int)_info.itemVal;
        curStarNum = _info.eStar;
        leftTime = (int)_info.played;
        baseValueDic[ActorBaseTag.Level] = (int)_info.lev;
        curExp = _info.exp;

        // The ContainsKey branch makes a repeated id keep the last entry: two items with equipId 5
        // leave only the second.
        for (int i = 0; i < _info.equip_list.Count; i++)
        {
            if (!eqDic.ContainsKey((int)_info.equip_list[i].equipId))
            {
                eqDic.Add((int)_info.equip_list[i].equipId, _info.equip_list[i]);
            }
            else
            {
                eqDic[(int)_info.equip_list[i].equipId] = _info.equip_list[i];
            }
        }
        for (int i = 0; i < _info.skill_list.Count; i++)
        {
            if (!skillDic.ContainsKey((int)_info.skill_list[i].skillId))
            {
                skillDic.Add((int)_info.skill_list[i].skillId, _info.skill_list[i]);
            }
            else
            {
                skillDic[(int)_info.skill_list[i].skillId] = _info.skill_list[i];
            }
        }
        for (int i = 0; i < _info.property_list.Count; i++)
        {
            // Values overwrite existing keys but are never removed, so a property missing from a
            // later message keeps its old value.
            propertyValueDic[(ActorPropertyTag)(int)_info.property_list[i].propertyId] = (int)_info.property_list[i].propertyVal;
        }
        // fettersDic is not cleared, so fetters from earlier data stay unless an entry with the
        // same entourage_id replaces them.
        for (int i = 0; i < _info.entourage_fetter_info.Count; i++)
        {
            if (!fettersDic.ContainsKey((int)_info.entourage_fetter_info[i].entourage_id))
            {
                fettersDic.Add((int)_info.entourage_fetter_info[i].entourage_id, _info.entourage_fetter_info[i]);
            }
            else
            {
                fettersDic[(int)_info.entourage_fetter_info[i].entourage_id] = _info.entourage_fetter_info[i];
            }
        }
        hasFixed = true;

    }

    /// <summary>
    /// Refreshes an existing object in place with the same steps as the d011 constructor, so
    /// holders of this reference see the new data.
    /// </summary>
    public void Update(pt_entourage_info_d011 _info)
    {
        eqDic.Clear();
        skillDic.Clear();

        prof = (int)_info.eType;
        isUsing = _info.fightType == 2;
        isActive = _info.fightType == 1 || isUsing;
        fightValue = (int)_info.fighting;
        curSoulNum = (int)_info.itemVal;
        curStarNum = _info.eStar;
        leftTime = (int)_info.played;
        baseValueDic[ActorBaseTag.Level] = (int)_info.lev;
        curExp = _info.exp;

        for (int i = 0; i < _info.equip_list.Count; i++)
        {
            if (!eqDic.ContainsKey((int)_info.equip_list[i].equipId))
            {
                eqDic.Add((int)_info.equip_list[i].equipId, _info.equip_list[i]);
            }
            else
            {
                eqDic[(int)_info.equip_list[i].equipId] = _info.equip_list[i];
            }
        }
        for (int i = 0; i < _info.skill_list.Count; i++)
        {
            if (!skillDic.ContainsKey((int)_info.skill_list[i].skillId))
            {
                skillDic.Add((int)_info.skill_list[i].skillId, _info.skill_list[i]);
            }
            else
            {
                skillDic[(int)_info.skill_list[i].skillId] = _info.skill_list[i];
            }
        }
        for (int i = 0; i < _info.property_list.Count; i++)
        {
            propertyValueDic[(ActorPropertyTag)(int)_info.property_list[i].propertyId] = (int)_info.property_list[i].propertyVal;
        }
        // Fetters accumulate across calls, unlike equipment and skills, which were cleared above.
        for (int i = 0; i < _info.entourage_fetter_info.Count; i++)
        {
            if (!fettersDic.ContainsKey((int)_info.entourage_fetter_info[i].entourage_id))
            {
                fettersDic.Add((int)_info.entourage_fetter_info[i].entourage_id, _info.entourage_fetter_info[i]);
            }
            else
            {
                fettersDic[(int)_info.entourage_fetter_info[i].entourage_id] = _info.entourage_fetter_info[i];
            }
        }
        hasFixed = true;

    }
}
