/*
 * Gathers the player's own guild data as the server sends it in separate pieces: public info,
 * notice, members, applicants, buildings, dungeon lists and sign-in state. Each Update or Updata
 * call replaces one piece whole. Until a piece arrives, the getters fall back to 0, empty text or
 * the previous value. My position is set either directly by UpdatePosition or from my own entry in
 * the member table, and Authority is looked up from it in config on each read.
 */
using System.Collections.Generic;

/// <summary>
/// 本公会信息：公共数据、成员、建筑、副本、签到
/// </summary>
public class GuildInfo
{
    protected GuildData serverData;
    protected string notice = string.Empty;
    protected GuildMemPosition myPosition = GuildMemPosition.MEMBER;
    /// <summary>
    /// Keyed by member instance id, as UpdateGuildMember shows by reading my own entry with the
    /// main player's ServerInstanceID.
    /// </summary>
    protected FDictionary memberDic = new FDictionary();
    protected List<GuildMemberData> newMemberList = new List<GuildMemberData>();
    protected FDictionary buildingDic = new FDictionary();
    protected FDictionary dungeonDic = new FDictionary();
    protected FDictionary spoilsDic = new FDictionary();
    protected List<GuildDungeonData> damageList = new List<GuildDungeonData>();
    protected List<GuildDungeonData> stateList = new List<GuildDungeonData>();
    protected FDictionary newDungeonDic = new FDictionary();
    protected FDictionary dungeonPlayerDic = new FDictionary();
    /// <summary>
    /// Filled only by UpdateSign, called either from the constructor or later.
    /// </summary>
    protected List<uint> signReward = new List<uint>();
    protected int signCount;
    protected int signState;

    public GuildInfo() { }

    public GuildInfo(GuildData _data)
    {
        UpdateServerData(_data);
    }

    public GuildInfo(pt_guild_sign_info_d425 _info)
    {
        UpdateSign(_info);
    }

    public void UpdateServerData(GuildData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// These getters give 0 or empty text until UpdateServerData has run.
    /// </summary>
    public int GuildId { get { return serverData == null ? 0 : serverData.guildId; } }
    public string GuildName { get { return serverData == null ? string.Empty : serverData.guildName; } }
    public string ChairmanName { get { return serverData == null ? string.Empty : serverData.presidentName; } }
    public int GuildLv { get { return serverData == null ? 0 : serverData.guildLv; } }
    public int GuildExp { get { return serverData == null ? 0 : serverData.guildExp; } }
    public int GuildRank { get { return serverData == null ? 0 : serverData.guildRanking; } }
    /// <summary>
    /// 成员数：有成员列表时按列表计
    /// </summary>
    public int MemberNum { get { return memberDic.Count > 0 ? memberDic.Count : (serverData == null ? 0 : serverData.memberAmount); } }
    /// <summary>
    /// 自动审批状态
    /// </summary>
    public bool GuildState { get { return serverData != null && serverData.guildState != 0; } }
    public string Notice { get { return notice; } }

    public GuildMemPosition MyPosition { get { return myPosition; } }
    /// <summary>
    /// 我的职位对应的权限
    /// </summary>
    public AuthorityRef Authority { get { return ConfigMng.Instance.GetAuthority((int)myPosition); } }

    public List<GuildMemberData> NewMemberList { get { return newMemberList; } }
    public FDictionary DungeonPlayerDic { get { return dungeonPlayerDic; } }

    public int SignCount { get { return signCount; } }
    public List<uint> SignReward { get { return signReward; } }
    public int SignState { get { return signState; } }

    public void UpdateNotice(string _notice)
    {
        notice = _notice;
    }

    public void UpdatePosition(int _post)
    {
        // The raw server value is cast to the enum as it is.
        myPosition = (GuildMemPosition)_post;
    }

    /// <summary>
    /// 成员列表，同时从中取得自己的职位
    /// </summary>
    public void UpdateGuildMember(FDictionary _memberDic)
    {
        memberDic = _memberDic;
        // The key is cast to ulong to match the table; if the entry is not a GuildMemberData, the
        // old position is kept.
        GuildMemberData me = memberDic[(ulong)GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID] as GuildMemberData;
        if (me != null) myPosition = me.memberPosition;
    }

    public void UpdateNewMember(List<GuildMemberData> _list)
    {
        newMemberList = _list;
    }

    public void UpdataBuilding(FDictionary _dic)
    {
        buildingDic = _dic;
    }

    public GuildBuildingData GetGuildBuildingDic(int _id)
    {
        // Looks up by building id; as gives null when the stored value is not a GuildBuildingData.
        return buildingDic[_id] as GuildBuildingData;
    }

    public void UpdataDungeonList(FDictionary _dic)
    {
        dungeonDic = _dic;
    }

    public void UpdataSpoils(FDictionary _dic)
    {
        spoilsDic = _dic;
    }

    public void UpdataDamage(List<GuildDungeonData> _list)
    {
        damageList = _list;
    }

    public void UpdataState(List<GuildDungeonData> _list)
    {
        stateList = _list;
    }

    public void UpdataNewDungeonList(FDictionary _dic)
    {
        newDungeonDic = _dic;
    }

    public GuildNewDungeonData GetGuildNewDungeonDic(int _id)
    {
        // The same kind of lookup by id, into the table set by UpdataNewDungeonList.
        return newDungeonDic[_id] as GuildNewDungeonData;
    }

    public void UpdataDungeonPlayer(FDictionary _dic)
    {
        dungeonPlayerDic = _dic;
    }

    public void UpdateSign(pt_guild_sign_info_d425 _info)
    {
        // The rewards list is taken from the message as it is, and the counts are cast to int.
        signReward = _info.guild_sign_rewards;
        signCount = (int)_info.guild_sign_players;
        signState = (int)_info.guild_sign_state;
    }
}
