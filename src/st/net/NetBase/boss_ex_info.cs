/*
 * Decodes and encodes a boss entry as a uint id, a byte state and a uint attention value, with
 * both methods visiting the fields in the same order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class boss_ex_info
    {
        public uint boss_id;
        public byte state;
        public uint attention;

        public boss_ex_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.boss_id = reader.Read_uint();
            this.state = reader.Read_byte();
            this.attention = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.boss_id);
            writer.write_byte(this.state);
            writer.write_int(this.attention);
        }

    }
}
