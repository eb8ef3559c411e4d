/// <summary>
/// 公会副本数据：副本列表、战利品、伤害排行、进入状态共用
/// </summary>
public class GuildDungeonData
{
    public int dungeonId;
    public int state;
    public int itemId;
    public int itemNum;
    public string playerName = string.Empty;
    public int damage;

    public GuildDungeonData(guild_copy_list _data)
    {
        dungeonId = (int)_data.copy_id;
        state = (int)_data.state;
    }

    public GuildDungeonData(guild_copy_trophy_list _data)
    {
        dungeonId = (int)_data.copy_id;
        itemId = (int)_data.item_id;
        itemNum = (int)_data.num;
    }

    public GuildDungeonData(guild_copy_damage_ranking _data)
    {
        dungeonId = (int)_data.copy_id;
        playerName = _data.name;
        damage = (int)_data.damage;
    }

    public GuildDungeonData(guild_copy_enter_list _data)
    {
        dungeonId = (int)_data.copy_id;
        state = (int)_data.state;
    }
}
