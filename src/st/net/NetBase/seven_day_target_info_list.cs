/*
 * Reads and writes a target entry as three uint values, target_id, target_num and target_state, in
 * the same order on both sides so the two methods share one layout.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class seven_day_target_info_list
    {
        public uint target_id;
        public uint target_num;
        public uint target_state;

        public seven_day_target_info_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.target_id = reader.Read_uint();
            this.target_num = reader.Read_uint();
            this.target_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.target_id);
            writer.write_int(this.target_num);
            writer.write_int(this.target_state);
        }

    }
}
