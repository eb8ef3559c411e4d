/*
 * A draw reward entry made of three unsigned 32-bit values: type, item id and count. fromBinary
 * and toBinary use the same field order.
 */
using st.net.NetBase;

/// <summary>
/// 寻宝奖励物品.
/// </summary>
public class draw_item_list
{
    public uint draw_item_type;  //类型
    public uint draw_item_id;  //物品ID
    public uint draw_item_num;  //数量

    public draw_item_list() { }

    public void fromBinary(ByteReader reader)
    {
        draw_item_type = reader.Read_uint();
        draw_item_id = reader.Read_uint();
        draw_item_num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(draw_item_type);
        writer.write_int(draw_item_id);
        writer.write_int(draw_item_num);
    }
}
