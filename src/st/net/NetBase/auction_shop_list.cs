/*
 * Carries one auction listing of eight uint fields, read by fromBinary and written by toBinary in
 * the same order, with no strings or lists in between.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class auction_shop_list
    {
        public uint shop_id;
        public uint item_type;
        public uint item_num;
        public uint item_unitPrice;
        public uint equOne;
        public uint equTwo;
        public uint equThree;
        public uint equFour;

        public auction_shop_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.shop_id = reader.Read_uint();
            this.item_type = reader.Read_uint();
            this.item_num = reader.Read_uint();
            this.item_unitPrice = reader.Read_uint();
            // The four equ fields are read one after another as plain uints, so inserting a field
            // before them would shift all four.
            this.equOne = reader.Read_uint();
            this.equTwo = reader.Read_uint();
            this.equThree = reader.Read_uint();
            this.equFour = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // Each uint goes out through write_int, matching the Read_uint calls in fromBinary one
            // for one.
            writer.write_int(this.shop_id);
            writer.write_int(this.item_type);
            writer.write_int(this.item_num);
            writer.write_int(this.item_unitPrice);
            writer.write_int(this.equOne);
            writer.write_int(this.equTwo);
            writer.write_int(this.equThree);
            writer.write_int(this.equFour);
        }

    }
}
