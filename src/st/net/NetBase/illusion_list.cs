/*
 * Reads and writes a single uint illusion_id, so fromBinary and toBinary each make exactly one
 * reader or writer call.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class illusion_list
    {
        public uint illusion_id;

        public illusion_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.illusion_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.illusion_id);
        }

    }
}
