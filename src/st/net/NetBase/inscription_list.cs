/*
 * Decodes and encodes an inscription entry as two uint values, id then level, with both methods
 * keeping that order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class inscription_list
    {
        public uint inscription_id;
        public uint inscription_lev;

        public inscription_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.inscription_id = reader.Read_uint();
            this.inscription_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.inscription_id);
            writer.write_int(this.inscription_lev);
        }

    }
}
