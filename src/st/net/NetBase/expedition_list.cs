/*
 * Decodes and encodes an expedition entry as a uint id, a ushort config_id and a uint time. The
 * ushort in the middle stays paired with Read_ushort and write_short, because a different width
 * there would shift where time is read.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class expedition_list
    {
        public uint id;
        public ushort config_id;
        public uint time;

        public expedition_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.id = reader.Read_uint();
            this.config_id = reader.Read_ushort();
            this.time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);
            writer.write_short(this.config_id);
            writer.write_int(this.time);
        }

    }
}
