/*
 * Decodes and encodes an item entry as two uint values, item_type then item_num, in matching order
 * in both methods.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class mystery_store_item_list
    {
        public uint item_type;
        public uint item_num;

        public mystery_store_item_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.item_type = reader.Read_uint();
            this.item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.item_type);
            writer.write_int(this.item_num);
        }

    }
}
