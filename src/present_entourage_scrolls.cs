/*
 * Holds one donation entry and reads and writes it on a reader or writer supplied by the enclosing
 * message. The four uints go in a fixed order: id, current count, required count and state.
 */
using st.net.NetBase;

/// <summary>
/// 阵营随从召唤卷轴捐献.
/// </summary>
public class present_entourage_scrolls
{
    public uint id;  //随从ID
    public uint num;  //当前数量
    public uint max_num;  //所需数量
    public uint stat;  //ExchangeState

    public present_entourage_scrolls() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_uint();
        num = reader.Read_uint();
        max_num = reader.Read_uint();
        stat = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(id);
        writer.write_int(num);
        writer.write_int(max_num);
        writer.write_int(stat);
    }
}
