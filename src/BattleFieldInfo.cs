/*
 * Wraps one battlefield's data, combining the static config row with whatever the server sent:
 * entry counts and state, item drops, or a damage-rank entry. Each constructor fills only one
 * source, so an instance answers only from that source, and getters for the other sources return
 * defaults such as 0, -1, an empty string or null. Config getters go through RefDate. When server
 * entry data is present, RefDate looks up the config row by the server's war id on demand, so an
 * instance built from server data still exposes the table fields.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

//战场信息类
public class BattleFieldInfo
{
    //战场的配置数据
    protected BattleFieldRef refDate;
    //战场使用次数（入场次数）
    protected war_info_list serverData;
    //战场道具掉落
    protected item_list serverDrop;
    //战场排名伤害
    protected war_damage serverDamage;

    /// <summary>
    /// 表中战场配置数据
    /// </summary>
    public BattleFieldInfo(BattleFieldRef _refDate)
    {
        // A null config is logged and leaves refDate null; the instance stays usable and its
        // config getters return their defaults.
        if (_refDate == null)
        {
            Debug.LogError("找不到战场静态配置");
            return;
        }
        refDate = _refDate;
    }

    /// <summary>
    /// 服务器下发的战场使用次数数据
    /// </summary>
    public BattleFieldInfo(war_info_list _serverData)
    {
        // A null server payload is logged and leaves serverData null, so BattleID then reports -1
        // and the other entry getters report 0 or false.
        if (_serverData == null)
        {
            Debug.LogError("服务端战场使用次数数据为空");
            return;
        }
        serverData = _serverData;
    }

    /// <summary>
    /// 服务器下发的战场道具掉落信息
    /// </summary>
    public BattleFieldInfo(item_list _serverData)
    {
        serverDrop = _serverData;
    }

    /// <summary>
    /// 服务器下发的战场排名伤害数据
    /// </summary>
    /// <param name="_serverData"></param>
    public BattleFieldInfo(war_damage _serverData)
    {
        // Only the damage field is set, so the rank, name and damage getters read from it while
        // config and entry getters return defaults.
        serverDamage = _serverData;
    }

    //战场表ID
    public int ID
    {
        get
        {
            return RefDate == null ? 0 : RefDate.id;
        }
    }
    //阵营标志
    public int TeamId
    {
        get
        {
            return RefDate == null ? 0 : RefDate.teamId;
        }
    }
    //战场名称
    public string BattleName
    {
        get
        {
            return RefDate == null ? string.Empty : RefDate.battleName;
        }
    }
    //战场地图说明
    public BattleMap Text
    {
        get
        {
            // Without config this falls back to 1 rather than 0 before the cast to BattleMap.
            return (BattleMap)(RefDate == null ? 1 : RefDate.text);
        }
    }
    //战场类型
    public BattleFieldType BattleType
    {
        get
        {
            return (BattleFieldType)(RefDate == null ? 0 : RefDate.battleType);
        }
    }
    //最大人数
    public int PlayerNum
    {
        get
        {
            return RefDate == null ? 0 : RefDate.playerNum;
        }
    }
    //战场最大轮数
    public int Times
    {
        get
        {
            return RefDate == null ? 0 : RefDate.times;
        }
    }
    //开放类型
    public int OpenType
    {
        get
        {
            return RefDate == null ? 0 : RefDate.openType;
        }
    }
    //战场关卡
    public int WarScence
    {
        get
        {
            return RefDate == null ? 0 : RefDate.warScence;
        }
    }
    //总奖励
    public List<int> AllrewardList
    {
        get
        {
            // Returns the config's own list reference, and null when there is no config, so
            // callers must check for null.
            return RefDate == null ? null : RefDate.allrewardList;
        }
    }
    //战报类型
    public BattleReport MapPoint
    {
        get
        {
            return (BattleReport)(RefDate == null ? 0 : RefDate.wartype);
        }
    }
    //战场对应等级
    public int Level
    {
        get
        {
            return RefDate == null ? 0 : RefDate.level;
        }
    }
    //配置的开启日期
    public List<int> Days
    {
        get
        {
            return RefDate == null ? null : RefDate.battleOpenDays;
        }
    }
    //开始时间
    public string StartTime
    {
        get
        {
            return RefDate == null ? string.Empty : RefDate.startTimes;
        }
    }
    //结束时间
    public string EndTime
    {
        get
        {
            return RefDate == null ? string.Empty : RefDate.endTimes;
        }
    }
    //开放日期文本
    public string DaysText
    {
        get
        {
            return RefDate == null ? string.Empty : RefDate.daystext;
        }
    }
    //奖励日期，0为没有奖励
    public int PrizeDate
    {
        get
        {
            return RefDate == null ? 0 : RefDate.prizeDate;
        }
    }
    //当天是否有额外奖励
    public bool HasAdditional
    {
        get
        {
            bool result = false;
            // A PrizeDate of 0 means no bonus day, so the weekday check is skipped.
            if (PrizeDate != 0)
            {
                // PrizeDate is reduced modulo 7 and compared with the integer weekday of the
                // player manager's date, so 7 matches day 0 and 3 matches day 3.
                if ((int)GameCenter.mainPlayerMng.TimeDate.DayOfWeek == PrizeDate % 7)
                    result = true;
            }
            return result;
        }
    }

    /// <summary>
    /// 表中战场配置数据
    /// </summary>
    protected BattleFieldRef RefDate
    {
        get
        {
            // Reloads the config row when server data exists and the cached row is missing or has
            // a different id. For example, a cached id 5 against a server war_id of 6 triggers a
            // lookup of 6. With no server data, the row passed to the constructor is used as is.
            if (serverData != null && (null == refDate || refDate.id != (int)serverData.war_id))
            {
                refDate = ConfigMng.Instance.GetBattleFieldRef((int)serverData.war_id);
            }
            return refDate;
        }
    }

    /// <summary>
    /// 信息下发的自身战场ID
    /// </summary>
    public int BattleID
    {
        get
        {
            return serverData == null ? -1 : (int)serverData.war_id;
        }
    }

    /// <summary>
    /// 服务器下发的场次使用次数
    /// </summary>
    public int BattleUseTimes
    {
        get
        {
            return serverData == null ? 0 : (int)serverData.num;
        }
    }

    /// <summary>
    /// 是否开启状态（1为开始，0为准备）
    /// </summary>
    public bool BattleState
    {
        get
        {
            // Only a stat of exactly 1 counts as started; any other value, and missing data, read
            // as not started.
            return serverData == null ? false : serverData.stat == 1;
        }
    }

    /// <summary>
    /// 服务器下发的剩余时间
    /// </summary>
    public int BattleTimeLeft
    {
        get
        {
            return serverData == null ? 0 : (int)serverData.timelen;
        }
    }

    /// <summary>
    /// 伤害排名
    /// </summary>
    public int DamageRank
    {
        get { return serverDamage.rank; }
    }

    /// <summary>
    /// 玩家姓名
    /// </summary>
    public string PlayerName
    {
        get { return serverDamage.name; }
    }

    /// <summary>
    /// 作战伤害
    /// </summary>
    public int DamageValue
    {
        get { return serverDamage.damage; }
    }
}
