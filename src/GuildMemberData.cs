/*
 * Turns one guild_member_list entry from the server into a member record, used for members and
 * applicants alike, casting the numeric fields to int and the position to GuildMemPosition.
 */
using st.net.NetBase;

/// <summary>
/// 公会成员（也用于入会申请者）
/// </summary>
public class GuildMemberData
{
    public ulong memberID;
    public ulong serverInstanceID;
    public string memberName = string.Empty;
    public int memberLv;
    public int newMemberProf;
    public GuildMemPosition memberPosition;
    public int donate;
    public bool isOnline;
    public int recentTime;//最近在线时间

    public GuildMemberData(guild_member_list _data)
    {
        memberID = _data.uid;
        // Both IDs are filled from the same uid field.
        serverInstanceID = _data.uid;
        memberName = _data.name;
        memberLv = (int)_data.lev;
        newMemberProf = (int)_data.prof;
        memberPosition = (GuildMemPosition)_data.position;
        donate = (int)_data.donate;
        // online arrives as a number, and only 1 counts as online.
        isOnline = _data.online == 1;
        recentTime = (int)_data.time;
    }
}
