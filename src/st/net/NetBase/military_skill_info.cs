/*
 * Reads and writes a skill entry as a uint id followed by a uint level, and both methods keep that
 * order so their layouts match.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class military_skill_info
    {
        public uint military_skill_id;
        public uint military_skill_lev;

        public military_skill_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.military_skill_id = reader.Read_uint();
            this.military_skill_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.military_skill_id);
            writer.write_int(this.military_skill_lev);
        }

    }
}
