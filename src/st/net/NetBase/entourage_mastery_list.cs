/*
 * Reads and writes one mastery entry as a uint id then a ushort level, and entourage_mastery_info
 * calls these methods for each entry in its list.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class entourage_mastery_list
    {
        public uint mastery_id;
        public ushort mastery_lev;

        public entourage_mastery_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.mastery_id = reader.Read_uint();
            this.mastery_lev = reader.Read_ushort();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.mastery_id);
            writer.write_short(this.mastery_lev);
        }

    }
}
