/*
 * Reads and writes a task record as a uint id followed by a single byte state, and both methods
 * keep this order so they stay in step with the stream.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class archaeology_list
    {
        public uint task_id;
        public byte task_state;

        public archaeology_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.task_id = reader.Read_uint();
            this.task_state = reader.Read_byte();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.task_id);
            writer.write_byte(this.task_state);
        }

    }
}
