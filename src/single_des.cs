using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 单笔充值档位.
/// </summary>
public class single_des
{
    public uint type;  //充值额度
    public uint max_times;  //最大次数
    public uint get_times;  //达成次数
    public uint pick_times;  //已领次数
    public List<item_list> products = new List<item_list>();  //奖励

    public single_des() { }

    /// <summary>
    /// 16 bytes of counters, then a 2-byte product count and that many item_list entries.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        type = reader.Read_uint();
        max_times = reader.Read_uint();
        get_times = reader.Read_uint();
        pick_times = reader.Read_uint();
        ushort products_n = reader.Read_ushort();
        products = new List<item_list>();
        for (int i = 0; i < products_n; i++)
        {
            item_list item = new item_list();
            item.fromBinary(reader);
            products.Add(item);
        }
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(type);
        writer.write_int(max_times);
        writer.write_int(get_times);
        writer.write_int(pick_times);
        // The cast value also bounds the loop, so the count on the wire matches the items written.
        ushort products_n = (ushort)products.Count;
        writer.write_short(products_n);
        for (int i = 0; i < products_n; i++)
        {
            products[i].toBinary(writer);
        }
    }
}
