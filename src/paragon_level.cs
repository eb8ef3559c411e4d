/*
 * Reads and writes one property entry, prop_type then prop_val, on a reader or writer passed in by
 * the enclosing message, so both calls must keep that order.
 */
using st.net.NetBase;

/// <summary>
/// 巅峰属性.
/// </summary>
public class paragon_level
{
    public uint prop_type;  //属性类型
    public uint prop_val;  //属性值

    public paragon_level() { }

    public void fromBinary(ByteReader reader)
    {
        prop_type = reader.Read_uint();
        prop_val = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(prop_type);
        writer.write_int(prop_val);
    }
}
