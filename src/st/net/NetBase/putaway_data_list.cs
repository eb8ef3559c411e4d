/*
 * Serialises one listed item as the same eight uint fields as auction_shop_list, in the same
 * order, followed by a ninth uint, time. fromBinary and toBinary walk all nine in matching order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class putaway_data_list
    {
        public uint shop_id;
        public uint item_type;
        public uint item_num;
        public uint item_unitPrice;
        public uint equOne;
        public uint equTwo;
        public uint equThree;
        public uint equFour;
        public uint time;

        public putaway_data_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.shop_id = reader.Read_uint();
            this.item_type = reader.Read_uint();
            this.item_num = reader.Read_uint();
            this.item_unitPrice = reader.Read_uint();
            this.equOne = reader.Read_uint();
            this.equTwo = reader.Read_uint();
            this.equThree = reader.Read_uint();
            this.equFour = reader.Read_uint();
            // time is read last, after the four equ fields, so a reader expecting
            // auction_shop_list's eight fields would leave it unread in the stream.
            this.time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.shop_id);
            writer.write_int(this.item_type);
            writer.write_int(this.item_num);
            writer.write_int(this.item_unitPrice);
            writer.write_int(this.equOne);
            writer.write_int(this.equTwo);
            writer.write_int(this.equThree);
            writer.write_int(this.equFour);
            writer.write_int(this.time);
        }

    }
}
