/*
 * One item-use group and how many times it has been used, as two 4-byte uints in that order.
 */
using st.net.NetBase;

/// <summary>
/// 物品使用组的已用次数.
/// </summary>
public class use_item_groupId
{
    public uint group_id;       //使用组ID
    public uint group_id_time;  //已使用次数

    public use_item_groupId() { }

    public void fromBinary(ByteReader reader)
    {
        group_id = reader.Read_uint();
        group_id_time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(group_id);
        writer.write_int(group_id_time);
    }
}
