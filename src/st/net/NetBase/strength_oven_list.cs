/*
 * Decodes and encodes an oven entry of three uint values (id, level and state), visited in the
 * same order by fromBinary and toBinary so both use one layout.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class strength_oven_list
    {
        public uint oven_id;
        public uint oven_lev;
        public uint oven_state;

        public strength_oven_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.oven_id = reader.Read_uint();
            this.oven_lev = reader.Read_uint();
            this.oven_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.oven_id);
            writer.write_int(this.oven_lev);
            writer.write_int(this.oven_state);
        }

    }
}
