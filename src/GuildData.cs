/*
 * Two constructors fill the same fields: one from a guild list entry, one from the player's own
 * guild public info message. Only the second sets guildExp, which stays 0 for list entries.
 * GuildInfo reads a nonzero guildState as auto approval switched on.
 */
using st.net.NetBase;

/// <summary>
/// 公会公共数据（公会列表条目，或本公会的公共信息）
/// </summary>
public class GuildData
{
    public int guildId;
    public int guildRanking;
    public string guildName = string.Empty;
    public string presidentName = string.Empty;
    public int memberAmount;
    public int guildLv;
    public int guildExp;//公会经验（只有本公会的公共信息带）
    public int guildState;

    public GuildData(guild_info_list _data)
    {
        guildId = (int)_data.guild_id;
        guildRanking = _data.guild_ranking;
        guildName = _data.guild_name;
        presidentName = _data.president_name;
        memberAmount = (int)_data.member_amount;
        guildLv = _data.guild_level;
        guildState = _data.guild_state;
    }

    /// <summary>
    /// 本公会公共信息
    /// </summary>
    public GuildData(pt_guild_commonality_d114 _data)
    {
        guildId = (int)_data.guild_id;
        guildRanking = _data.guild_ranking;
        guildName = _data.guild_name;
        presidentName = _data.president_name;
        memberAmount = (int)_data.member_amount;
        guildLv = _data.guild_level;
        guildExp = (int)_data.guild_exp;
        guildState = _data.guild_state;
    }
}
