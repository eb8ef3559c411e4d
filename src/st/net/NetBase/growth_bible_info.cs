/*
 * Decodes and encodes a byte id followed by a uint value. Because the id is a byte, ids above 255
 * cannot be held in this record.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class growth_bible_info
    {
        public byte growth_bible_id;
        public uint growth_bible_val;

        public growth_bible_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.growth_bible_id = reader.Read_byte();
            this.growth_bible_val = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_byte(this.growth_bible_id);
            writer.write_int(this.growth_bible_val);
        }

    }
}
