/*
 * Decodes and encodes a rewards entry of four uint fields (rewards_id, rewards_num, rewards_state
 * and rewards_can) read and written in one order. Since all share a type, a mismatch between the
 * two methods would exchange values rather than fail.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class seven_day_target_rewards_list
    {
        public uint rewards_id;
        public uint rewards_num;
        public uint rewards_state;
        public uint rewards_can;

        public seven_day_target_rewards_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.rewards_id = reader.Read_uint();
            this.rewards_num = reader.Read_uint();
            this.rewards_state = reader.Read_uint();
            this.rewards_can = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.rewards_id);
            writer.write_int(this.rewards_num);
            writer.write_int(this.rewards_state);
            writer.write_int(this.rewards_can);
        }

    }
}
