/*
 * A trophy entry made of three unsigned 32-bit values, copy_id, item_id and num, which fromBinary
 * reads and toBinary writes in the same order.
 */
using st.net.NetBase;

/// <summary>
/// 公会副本战利品：副本ID、物品与数量.
/// </summary>
public class guild_copy_trophy_list
{
    public uint copy_id;
    public uint item_id;
    public uint num;

    public guild_copy_trophy_list() { }

    public void fromBinary(ByteReader reader)
    {
        copy_id = reader.Read_uint();
        item_id = reader.Read_uint();
        num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(copy_id);
        writer.write_int(item_id);
        writer.write_int(num);
    }
}
