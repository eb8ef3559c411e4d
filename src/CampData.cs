/*
 * Holds camp state decoded from server packets. Each packet constructor fills only the fields of
 * its own packet and leaves the rest, campId included, at their defaults. That is why CampInfo
 * copies just the matching subset into its stored CampData rather than replacing it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class CampData : ActorData
{
    public int campId;
    public int campMemNum = 0;
    public int curTripePercent = 0;
    public int curUnionPercent = 0;
    public int endTime = 0;
    public int needExp = 0;
    public int winCamp = 0;
    public bool canGetPrize = false;
    public bool canVote = false;
    public int skillID = 0;
    public int maxHonorToday = 0;
    public int curHonorToday = 0;
    public List<camp_vote_list> rankList = new List<camp_vote_list>();
    public List<deputy_list> officerList = new List<deputy_list>();
    public string leaderName = string.Empty;
    public int leaderTime = 0;
    public ulong leaderID = 0;
    public int leaderLv = 0;
    public int leaderMilitaryLv = 0;
    public int leaderLimitLv = 0;
    public int leaderProf = 0;

    public CampData()
    {
    }

    public CampData(int _campId)
    {
        this.campId = _campId;
    }

    public CampData(pt_camp_vote_data_d21a _info)
    {
        // Only a value of exactly 1 counts as true, here and for can_get_prize below. The votes
        // are added one by one to this object's own rankList, so the list object is not the
        // packet's.
        this.canVote = _info.can_vote == 1;
        for (int i = 0; i < _info.campvotes.Count; i++)
        {
            this.rankList.Add(_info.campvotes[i]);
        }
    }

    public CampData(pt_camp_activity_d221 _info)
    {
        this.curTripePercent = (int)_info.tribe_score;
        this.curUnionPercent = (int)_info.union_score;
        this.endTime = (int)_info.time_len;
        this.needExp = (int)_info.need_exp;
        // curExp is not declared here; it belongs to the ActorData base.
        this.curExp = (ulong)_info.curr_exp;
        this.canGetPrize = _info.can_get_prize == 1;
        this.winCamp = (int)_info.win_camp;
        this.skillID = (int)_info.skill_id;
        this.maxHonorToday = (int)_info.max_honor;
        this.curHonorToday = (int)_info.honor;
    }

    public CampData(pt_camp_leader_info_d235 _info)
    {
        this.leaderID = _info.uid;
        this.leaderLv = _info.lev;
        this.leaderMilitaryLv = _info.military_lev;
        this.leaderLimitLv = _info.limit_lev;
        this.leaderProf = _info.prof;
        this.leaderName = _info.name;
    }
}
