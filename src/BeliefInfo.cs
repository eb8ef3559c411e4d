/*
 * Wraps one relic entry received from the server and joins it with two config tables: the relic
 * row found by lost_id and the level row found by the current level. Getters read through RefDate
 * and RefNumDate, so a missing row gives fallback values (-1, 0, empty lists, null) instead of
 * throwing. Update overwrites the level and fragment count in place, so later getters follow the
 * new level row. RelicCanUp combines the level cap with the player's resource count against the
 * upgrade cost.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
/// <summary>
/// 信条具体信息
/// </summary>
public class BeliefInfo
{
    protected lost_list serverData;
    protected RelicRef refData;
    protected RelicExpRef refNumDate;
    public BeliefInfo(lost_list _serverData)
    {
        serverData = _serverData;        
    }

    /// <summary>
    /// Looks up the relic row by lost_id through ConfigMng, logging an error and returning null
    /// when no row exists.
    /// </summary>
    protected RelicRef RefDate
    {
        get
        {
            if(refData == null)
            {
                if(ConfigMng.Instance.GetRelicRef((int)serverData.lost_id) == null)
                {
                    Debug.LogError("遗物配置表有问题");
                    return null;
                }
                return ConfigMng.Instance.GetRelicRef((int)serverData.lost_id);
            }
            return refData;
        }
    }

    public RelicExpRef RefNumDate
    {
        get
        {
            if(refNumDate == null)
            {
                // Levels of zero or below are read as level 1, so a fresh relic with lev 0 gets
                // the row for level 1.
                return ConfigMng.Instance.GetRelicItemNumRef((int)serverData.lev <= 0 ? 1 : (int)serverData.lev);
            }
            return refNumDate;
        }
    }

    public void Update(pt_lost_item_lev_d01b _data)
    {
        serverData.lev = _data.lev;
        serverData.debris_num = _data.debris_num;
    }

    public int ID
    {
        get { return (int)serverData.lost_id; }
    }

    public int ServerLv
    {
        get { return (int)serverData.lev; }
    }

    public int SkillID
    {
        get { return (int)serverData.skill_id; }
    }

    public int SkillLev
    {
        get { return RefNumDate == null ? 0 : RefNumDate.skillLev; }
    }

    public int ServerDebrisNum
    {
        get { return (int)serverData.debris_num; }
    }

    public int ItemID
    {
        get { return RefDate == null ? -1 : RefDate.item_id; }
    }

    public int RelicSkillID
    {
        get { return RefDate == null ? -1 : RefDate.skill; }
    }

    public int UpNeedNum
    {
        get { return RefNumDate == null ? 0 : RefNumDate.itemNum; }
    }

    public int MaxLev
    {
        get { return RefDate == null ? 0 : RefDate.maxLev; }
    }

    public string Description
    {
        get { return RefDate == null ? string.Empty : RefDate.intro; }
    }

    public List<string> Name
    {
        get { return RefDate == null ? new List<string>() : RefDate.nameList; }
    }

    public List<string> RelicPic
    {
        get { return RefDate == null ? new List<string>() : RefDate.relicPicList; }
    }

    public List<RelicProp> PropList
    {
        get { return RefDate == null ? null : RefDate.propList; }
    }

    public bool LvEnoughMax
    {
        // True while below the cap, e.g. level 5 of max 10; with no relic row MaxLev is 0, so any
        // non-negative level gives false.
        get { return ServerLv < MaxLev; }
    }

    public bool ConsumeEnough
    {
        get
        {
            EquipmentRef refd = ConfigMng.Instance.GetEquipmentRef(ItemID);
            // The relic's item maps to an equipment row whose serverResId names the player
            // resource to count; with no row, tag 0 is read instead.
            int num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)(refd == null ? 0 : refd.serverResId));
            return num >= UpNeedNum;
        }
    }

    public bool RelicCanUp
    {
        get { return LvEnoughMax && ConsumeEnough; }
    }
}
