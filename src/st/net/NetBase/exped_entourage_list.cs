/*
 * Reads and writes an entry made of a ulong owner uid followed by a uint entype, in matching order
 * in fromBinary and toBinary.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class exped_entourage_list
    {
        public ulong owner_uid;
        public uint entype;

        public exped_entourage_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.owner_uid = reader.Read_ulong();
            this.entype = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.owner_uid);
            writer.write_int(this.entype);
        }

    }
}
