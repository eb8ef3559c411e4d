/*
 * Reads and writes an item entry as three uint values, stat, item_id and item_num, and
 * diamond_lev_list calls these methods for each entry in its items list.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class stat_item_list
    {
        public uint stat;
        public uint item_id;
        public uint item_num;

        public stat_item_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.stat = reader.Read_uint();
            this.item_id = reader.Read_uint();
            this.item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.stat);
            writer.write_int(this.item_id);
            writer.write_int(this.item_num);
        }

    }
}
