/*
 * One companion equipment fragment entry: a 32-bit equipId, a one-byte activateType, then the
 * fragment item id and count. toBinary writes them back in the same order.
 */
using st.net.NetBase;

/// <summary>
/// 随从装备碎片.
/// </summary>
public class equip_list
{
    public uint equipId;  //装备ID
    public byte activateType;  //0收集中 1已装备
    public uint itemType;  //碎片物品ID
    public uint itemNum;  //数量

    public equip_list() { }

    public void fromBinary(ByteReader reader)
    {
        equipId = reader.Read_uint();
        activateType = reader.Read_byte();
        itemType = reader.Read_uint();
        itemNum = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(equipId);
        writer.write_byte(activateType);
        writer.write_int(itemType);
        writer.write_int(itemNum);
    }
}
