/*
 * Holds either a team-dungeon progress entry or a team member entry, depending on which
 * constructor is used. Each constructor fills only its own fields and leaves the rest at their
 * defaults.
 */
using st.net.NetBase;

/// <summary>
/// 公会组队副本：副本进度（guild_team_copy_list）或队伍成员（guild_team_list）
/// </summary>
public class GuildNewDungeonData
{
    public int indexId;//副本场景
    public int killNum;//已击杀波数
    public ulong uid;
    public int playerProf;
    public string name = string.Empty;
    public int gs;
    public int lev;
    public bool state;
    public int post;
    public int crudState;//1 创建 2 退出 3 更新

    public GuildNewDungeonData(guild_team_copy_list _data)
    {
        indexId = (int)_data.scene_id;
        killNum = (int)_data.wave_number;
    }

    public GuildNewDungeonData(guild_team_list _data)
    {
        uid = _data.uid;
        playerProf = (int)_data.prof;
        name = _data.name;
        gs = (int)_data.gs;
        lev = (int)_data.lev;
        // Only a state of 1 maps to true.
        state = _data.state == 1;
        post = (int)_data.post;
        crudState = (int)_data.crud_state;
    }
}
