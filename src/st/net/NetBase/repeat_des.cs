/*
 * One repeat-recharge tier: an amount followed by a ushort-counted list of item_list rewards,
 * which fromBinary rebuilds from scratch and toBinary writes count first.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// 重复充值档位.
    /// </summary>
    public class repeat_des
    {
        public uint type;  //充值额度
        public List<item_list> products = new List<item_list>();  //奖励

        public repeat_des() { }

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            ushort products_n = reader.Read_ushort();
            // Replacing the list means a reused object holds only this message's rewards.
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
            ushort products_n = (ushort)products.Count;
            // With no rewards, only the 2-byte count 0 is written.
            writer.write_short(products_n);
            for (int i = 0; i < products_n; i++)
            {
                products[i].toBinary(writer);
            }
        }
    }
}
