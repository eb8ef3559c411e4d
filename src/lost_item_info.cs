/*
 * One lost item entry, read as an id and then a level, both unsigned 32-bit; toBinary writes them
 * back in the same order.
 */
using st.net.NetBase;

/// <summary>
/// 遗物.
/// </summary>
public class lost_item_info
{
    public uint lost_item_type;  //遗物ID
    public uint lost_item_lev;  //等级

    public lost_item_info() { }

    public void fromBinary(ByteReader reader)
    {
        lost_item_type = reader.Read_uint();
        lost_item_lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(lost_item_type);
        writer.write_int(lost_item_lev);
    }
}
