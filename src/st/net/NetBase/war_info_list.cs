/*
 * Decodes and encodes a war entry of four uint fields (war_id, num, stat and timelen) in one order
 * shared by both methods, so the output of toBinary has the layout fromBinary reads.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class war_info_list
    {
        public uint war_id;
        public uint num;
        public uint stat;
        public uint timelen;

        public war_info_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.war_id = reader.Read_uint();
            this.num = reader.Read_uint();
            this.stat = reader.Read_uint();
            this.timelen = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.war_id);
            writer.write_int(this.num);
            writer.write_int(this.stat);
            writer.write_int(this.timelen);
        }

    }
}
