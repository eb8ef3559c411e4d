/// <summary>
/// 公会建筑（建筑ID 和 建筑等级）
/// </summary>
public class GuildBuildingData
{
    public int buildingID;
    public int buildingLv;

    /// <summary>
    /// Copies the building id and level from one server list entry, casting both to int.
    /// </summary>
    public GuildBuildingData(guild_building_list _data)
    {
        buildingID = (int)_data.building_id;
        buildingLv = (int)_data.building_lev;
    }
}
