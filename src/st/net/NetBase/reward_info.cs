/*
 * Decodes and encodes a reward entry as a uint id and a uint stat, in matching order in both
 * methods.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class reward_info
    {
        public uint id;
        public uint stat;

        public reward_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.id = reader.Read_uint();
            this.stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);
            writer.write_int(this.stat);
        }

    }
}
