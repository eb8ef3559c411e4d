/*
 * A guild building entry made of two unsigned 32-bit values, building id then level, read and
 * written in that order.
 */
using st.net.NetBase;

/// <summary>
/// 公会建筑：建筑ID与等级.
/// </summary>
public class guild_building_list
{
    public uint building_id;
    public uint building_lev;

    public guild_building_list() { }

    public void fromBinary(ByteReader reader)
    {
        building_id = reader.Read_uint();
        building_lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(building_id);
        writer.write_int(building_lev);
    }
}
