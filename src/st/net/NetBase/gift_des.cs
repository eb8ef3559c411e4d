/*
 * One recharge gift tier: fixed fields followed by a ushort-counted list of item_list rewards,
 * each of which decodes itself from the same reader. fromBinary replaces the list rather than
 * appending to it.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// 充值礼包档位.
    /// </summary>
    public class gift_des
    {
        public uint type;  //类型
        public uint starNum;  //所需额度
        public byte picked;  //0未领取 1已领取
        public List<item_list> products = new List<item_list>();  //奖励

        public gift_des() { }

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            starNum = reader.Read_uint();
            picked = reader.Read_byte();
            ushort products_n = reader.Read_ushort();
            products = new List<item_list>();
            for (int i = 0; i < products_n; i++)
            {
                // Each item_list reads its own fields, moving the shared cursor on to the next
                // item.
                item_list item = new item_list();
                item.fromBinary(reader);
                products.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(starNum);
            writer.write_byte(picked);
            ushort products_n = (ushort)products.Count;
            // The count goes before the items so the reader knows how many entries to decode; an
            // empty list writes just these 2 bytes.
            writer.write_short(products_n);
            for (int i = 0; i < products_n; i++)
            {
                products[i].toBinary(writer);
            }
        }
    }
}
