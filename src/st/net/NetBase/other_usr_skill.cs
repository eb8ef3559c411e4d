/*
 * Decodes and encodes a skill entry as a uint id followed by a uint level, and toBinary writes
 * exactly the two values fromBinary reads, in the same order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class other_usr_skill
    {
        public uint other_usr_skill_id;
        public uint other_usr_skill_lev;

        public other_usr_skill()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.other_usr_skill_id = reader.Read_uint();
            this.other_usr_skill_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.other_usr_skill_id);
            writer.write_int(this.other_usr_skill_lev);
        }

    }
}
