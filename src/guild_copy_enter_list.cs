/*
 * Reads and writes copy_id and then state as two unsigned 32-bit values, the same layout as
 * guild_copy_list.
 */
using st.net.NetBase;

/// <summary>
/// 公会副本进入状态：副本ID与状态.
/// </summary>
public class guild_copy_enter_list
{
    public uint copy_id;
    public uint state;

    public guild_copy_enter_list() { }

    public void fromBinary(ByteReader reader)
    {
        copy_id = reader.Read_uint();
        state = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(copy_id);
        writer.write_int(state);
    }
}
