/*
 * Reads and writes a gem entry as a uint id and a uint level, in that order on both sides of the
 * conversion.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class other_gem_list
    {
        public uint gem_id;
        public uint gem_lev;

        public other_gem_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.gem_id = reader.Read_uint();
            this.gem_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.gem_id);
            writer.write_int(this.gem_lev);
        }

    }
}
