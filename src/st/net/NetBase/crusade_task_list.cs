/*
 * Reads and writes a crusade task entry as a uint id, a ushort step and a byte state. The reader
 * and writer calls pair up in that order, and changing one side without the other misaligns the
 * stream.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class crusade_task_list
    {
        public uint crusade_task_id;
        public ushort crusade_task_taskstep;
        public byte crusade_task_state;

        public crusade_task_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.crusade_task_id = reader.Read_uint();
            this.crusade_task_taskstep = reader.Read_ushort();
            this.crusade_task_state = reader.Read_byte();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.crusade_task_id);
            writer.write_short(this.crusade_task_taskstep);
            writer.write_byte(this.crusade_task_state);
        }

    }
}
