/*
 * Reads and writes a rank entry as a uint id, a string name, a uint prof and a uint time. Since
 * the name comes second, its encoded length decides where prof and time are read from.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class extreme_ranklist
    {
        public uint ranklist_id;
        public string ranklist_name;
        public uint ranklist_prof;
        public uint ranklist_time;

        public extreme_ranklist()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.ranklist_id = reader.Read_uint();
            this.ranklist_name = reader.Read_str();
            this.ranklist_prof = reader.Read_uint();
            this.ranklist_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.ranklist_id);
            writer.write_str(this.ranklist_name);
            writer.write_int(this.ranklist_prof);
            writer.write_int(this.ranklist_time);
        }

    }
}
