/// <summary>
/// 公会邀请
/// </summary>
public class GuildeInvitedData
{
    public string UserName = string.Empty;//邀请人

    public GuildeInvitedData(pt_invite_join_guild_d119 _data)
    {
        // A null message leaves UserName as the empty string.
        if (_data != null) UserName = _data.name;
    }
}
