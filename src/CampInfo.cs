/*
 * Wraps the camp's server data and exposes it to windows through read-only properties. The
 * CampData given to the constructor is kept as the base class's sc and read back through
 * serverData. Update methods copy fresh packet values into it field by field or swap in packet
 * lists. Country war state, records, scrolls and bosses live in fields of this class instead.
 * Config-backed properties look the config up on every read and fall back to an empty string or 0
 * when it is missing.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class CampInfo : ActorInfo
{
    /// <summary>
    /// 当前阵营数据
    /// </summary>
    protected CampRef refData;
    /// <summary>
    /// 当前保卫战数据
    /// </summary>
    protected CountryFightData countryFightRefData;
    /// <summary>
    /// 联盟加buff数
    /// </summary>
    protected int unionBuffNum = 0;
    /// <summary>
    /// 部落加buff数
    /// </summary>
    protected int tripeBuffNum = 0;
    /// <summary>
    /// 当前防御方boss血量
    /// </summary>
    protected int curHpPercent = 0;
    /// <summary>
    /// 当前剩余时间
    /// </summary>
    protected int curLeftTime = 0;
    /// <summary>
    /// 战斗播报记录
    /// </summary>
    protected List<national_war_record> recordList = new List<national_war_record>();
    /// <summary>
    /// 侍从卷轴
    /// </summary>
    protected List<present_entourage_scrolls> entourageList = new List<present_entourage_scrolls>();
    /// <summary>
    /// Boss列表
    /// </summary>
    protected List<boss_info> bossList = new List<boss_info>();

    /// <summary>
    /// The given CampData becomes the object that every Update method and most properties use, so
    /// it must not be null.
    /// </summary>
    public CampInfo(CampData _data)
    {
        this.serverData = _data;
    }

    /// <summary>
    /// The as cast yields null if sc holds anything other than a CampData, and every serverData
    /// access below would then throw.
    /// </summary>
    protected CampData serverData
    {
        get
        {
            return sc as CampData;
        }
        set
        {
            this.sc = value;
        }
    }
    /// <summary>
    /// 更新投票信息
    /// </summary>
    /// <param name="_data"></param>
    public void UpdateCampInfo(CampData _data)
    {
        // Only the vote fields are taken. rankList becomes the incoming object's list itself, so
        // that list is shared with whoever holds _data.
        this.serverData.canVote = _data.canVote;
        this.serverData.rankList = _data.rankList;
    }
    /// <summary>
    /// 更新国战活动
    /// </summary>
    /// <param name="_data"></param>
    public void UpdateActivity(CampData _data)
    {
        // Copies every field the activity packet constructor fills. The vote fields, leader fields
        // and campId are left alone.
        this.serverData.canGetPrize = _data.canGetPrize;
        this.serverData.curExp = _data.curExp;
        this.serverData.needExp = _data.needExp;
        this.serverData.curTripePercent = _data.curTripePercent;
        this.serverData.curUnionPercent = _data.curUnionPercent;
        this.serverData.endTime = _data.endTime;
        this.serverData.winCamp = _data.winCamp;
        this.serverData.skillID = _data.skillID;
        this.serverData.maxHonorToday = _data.maxHonorToday;
        this.serverData.curHonorToday = _data.curHonorToday;
    }

    public void UpdateLeader(pt_camp_leader_info_d235 _data)
    {
        this.serverData.leaderID = _data.uid;
        this.serverData.leaderLimitLv = (int)_data.limit_lev;
        this.serverData.leaderLv = (int)_data.lev;
        this.serverData.leaderMilitaryLv = (int)_data.military_lev;
        this.serverData.leaderProf = (int)_data.prof;
        this.serverData.leaderName = _data.name;
        // officerList takes the packet's deputys list itself, so both refer to the same list
        // object.
        this.serverData.officerList = _data.deputys;
    }
    public void UpdateCanGetPrize(bool _state)
    {
        this.serverData.canGetPrize = _state;
    }

    /// <summary>
    /// Stores the object as given. Passing null makes every country fight property read 0 again.
    /// </summary>
    public void UpdateCountryBase(CountryFightData _info)
    {
        this.countryFightRefData = _info;
    }

    public void UpdateCountryRecord(pt_national_war_record_d238 _data)
    {
        // The packet's list is kept and sorted in place, newest time first. Times 5, 9, 7 become
        // 9, 7, 5, and equal times keep no guaranteed order.
        this.recordList = _data.war_records;
        this.recordList.Sort(
            delegate(national_war_record left, national_war_record right)
            {
                if(left.time < right.time)
                {
                    return 1;
                }
                else if(left.time > right.time)
                {
                    return -1;
                }
                return 0;
            });      
    }

    public void UpdateCountryEnList(pt_national_war_scrolls_d23a _data)
    {
        this.entourageList = _data.present_scrolls;
    }

    public void UpdateCountryTop(pt_national_war_show_info_d23d _data)
    {
    }

    /// <summary>
    /// Replaces the boss list with the packet's list object.
    /// </summary>
    public void UpdateBossInfo(pt_national_war_tips_d23e _data)
    {
        this.bossList = _data.bosslist;
    }

    public CampRef RefData
    {
        get
        {
            // The result is not cached. Each read asks ConfigMng again, so CampIcon, SmallIcon,
            // CampDes and CampBuffId each make two lookups per access when the entry exists.
            return ConfigMng.Instance.GetCampRef(this.serverData.campId);
        }
    }

    public string CampIcon
    {
        get
        {
            return this.RefData == null ? string.Empty : this.RefData.campBigIcon;
        }
    }

    public string SmallIcon
    {
        get
        {
            return this.RefData == null ? string.Empty : this.RefData.campSmallIcon;
        }
    }

    public string CampDes
    {
        get
        {
            return this.RefData == null ? string.Empty : this.RefData.campDes;
        }
    }

    public int CampBuffId
    {
        get
        {
            return this.RefData == null ? 0 : this.RefData.campBuffId;
        }
    }

    public bool CanGetPrize
    {
        get
        {
            return this.serverData.canGetPrize;
        }
    }

    public ulong CurMilitaryExp
    {
        get 
        {
            return this.serverData.curExp; 
        }
    }

    public int NeedMilitaryExp
    {
        get 
        { 
            return this.serverData.needExp; 
        }
    }

    public float CurTripePercent
    {
        get 
        { 
            // Divides the stored score by 250, so 125 reads as 0.5 and 250 as 1.
            return this.serverData.curTripePercent / 250f; 
        }
    }

    public float CurUnionPercent
    {
        get 
        {
            // Uses the same scale as CurTripePercent, so 50 reads as 0.2.
            return this.serverData.curUnionPercent / 250f;
        }
    }

    public string NextRankPic
    {
        get
        {
            // Looks one level above the main player's current military level, in the main player's
            // camp. If no config entry exists for that level, the result is an empty string.
            MilitaryconfigRef refAngel = ConfigMng.Instance.GetAngelRankRefFormCamp(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.MilitaryLv) + 1);
            return refAngel == null ? string.Empty : refAngel.pic;
        }
    }

    public int EndTime
    {
        get
        {
            // Turns the stored remaining length into a truncated point on the Time.time clock. For
            // example, 300 at Time.time 50.7 gives 350.
            return this.serverData.endTime + (int)Time.time;
        }
    }

    public int VictoryParty
    {
        get 
        { 
            return this.serverData.winCamp; 
        }
    }

    public int SkillID
    {
        get
        {
            return this.serverData.skillID;
        }
    }

    public int MaxHonorToday
    {
        get
        {
            return this.serverData.maxHonorToday;
        }
    }

    public int CurHonorToday
    {
        get 
        {
            return this.serverData.curHonorToday;
        }
    }

    public string LeaderName
    {
        get 
        {
            return this.serverData.leaderName;
        }
    }

    public ulong LeaderID
    {
        get 
        {
            return this.serverData.leaderID;
        }
    }

    public int LeaderLv
    {
        get 
        {
            return this.serverData.leaderLv;
        }
    }

    public int LeaderLimitLv
    {
        get 
        {
            return this.serverData.leaderLimitLv;
        }
    }

    public int LeaderLeftTime
    {
        get 
        {
            return this.serverData.leaderTime;
        }
    }

    public string LeaderIcon
    {
        get
        {
            // The head icon comes from the player config of the leader's profession.
            PlayerConfig config = ConfigMng.Instance.GetPlayerConfig(this.serverData.leaderProf);
            if (config != null)
            {
                return config.res_head_Icon;
            }
            return string.Empty;
        }
    }

    public string LeaderMilitary
    {
        get
        {
            // Unlike NextRankPic, this uses the camp's own campId together with the leader's
            // military level.
            MilitaryconfigRef refMili = ConfigMng.Instance.GetAngelRankRefFormCamp(this.serverData.campId, this.serverData.leaderMilitaryLv);
            if (refMili != null)
            {
                return refMili.pic;
            }
            return string.Empty;
        }
    }

    public bool CanVote
    {
        get 
        {
            return this.serverData.canVote;
        }
    }

    /// <summary>
    /// Returns the stored list itself. After UpdateCampInfo swaps in a new list, callers see it
    /// only by reading this property again.
    /// </summary>
    public List<camp_vote_list> RankList
    {
        get
        {
            return this.serverData.rankList;
        }
    }

    public List<deputy_list> OfficerList
    {
        get 
        { 
            return this.serverData.officerList; 
        }
    }

    public CountryFightData CountryFightRefData
    {
        get 
        {
            return this.countryFightRefData;
        }
    }

    public int FightState
    {
        get
        {
            // All country fight properties read 0 while no CountryFightData is set.
            return CountryFightRefData == null ? 0 : CountryFightRefData.stat;
        }
    }

    public int NextStateLeftime
    {
        get 
        {
            return CountryFightRefData == null ? 0 : CountryFightRefData.leftTime;
        }
    }

    public int TripeHonor
    {
        get 
        { 
            // Tripe reads camp3Honor and Union reads camp2Honor.
            return CountryFightRefData == null ? 0 : CountryFightRefData.camp3Honor; 
        }
    }

    public int UnionHonor
    {
        get 
        { 
            return CountryFightRefData == null ? 0 : CountryFightRefData.camp2Honor; 
        }
    }

    public int DefCamp
    {
        get 
        { 
            return CountryFightRefData == null ? 0 : CountryFightRefData.defCamp; 
        }
    }

    public int FightWinCamp
    {
        get 
        { 
            return CountryFightRefData == null ? 0 : CountryFightRefData.winCamp; 
        }
    }

    public int CurBossHp
    {
        get 
        { 
            return CountryFightRefData == null ? 0 : CountryFightRefData.currHp; 
        }
    }

    public int MaxBossHp
    {
        get 
        { 
            return CountryFightRefData == null ? 0 : CountryFightRefData.maxHp; 
        }
    }

    public int UnionBuffNum
    {
        get 
        { 
            return this.unionBuffNum; 
        }
    }

    public int TripeBuffNum
    {
        get 
        { 
            return this.tripeBuffNum; 
        }
    }

    public int CurHpPercent
    {
        get 
        { 
            return this.curHpPercent; 
        }
    }

    public int CurLeftTime
    {
        get 
        { 
            return this.curLeftTime; 
        }
    }

    public List<national_war_record> RecordList
    {
        get 
        {
            return this.recordList; 
        }
    }

    public List<present_entourage_scrolls> EntourageList
    {
        get 
        { 
            return this.entourageList; 
        }
    }

    public List<boss_info> BossList
    {
        get 
        { 
            return this.bossList; 
        }
    }
}
