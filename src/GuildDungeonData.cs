/// <summary>
/// 公会副本数据（副本列表、战利品、伤害排行、进入状态共用，按副本id）
/// </summary>
public class GuildDungeonData
{
    /// <summary>
    /// Each of the four constructors copies copy_id here, so one type serves the dungeon list,
    /// spoils, damage ranking and entry state messages.
    /// </summary>
    public int dungeonId;

    public GuildDungeonData(guild_copy_list _data) { dungeonId = (int)_data.copy_id; }
    public GuildDungeonData(guild_copy_trophy_list _data) { dungeonId = (int)_data.copy_id; }
    public GuildDungeonData(guild_copy_damage_ranking _data) { dungeonId = (int)_data.copy_id; }
    public GuildDungeonData(guild_copy_enter_list _data) { dungeonId = (int)_data.copy_id; }
}
