/*
 * Reads and writes a pair of uint values, tower_id then stat, in the same order in both methods so
 * the layout on each side matches.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class climb_tower_first_reward
    {
        public uint tower_id;
        public uint stat;

        public climb_tower_first_reward()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.tower_id = reader.Read_uint();
            this.stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.tower_id);
            writer.write_int(this.stat);
        }

    }
}
