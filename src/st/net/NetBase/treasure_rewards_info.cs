/*
 * Reads and writes a reward as a uint type and a uint num. all_people_info, consume_rank_list,
 * extreme_luxury_gift_info and recharge_rank_list hold lists of it and call these methods for each
 * entry.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class treasure_rewards_info
    {
        public uint treasure_rewards_type;
        public uint treasure_rewards_num;

        public treasure_rewards_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.treasure_rewards_type = reader.Read_uint();
            this.treasure_rewards_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.treasure_rewards_type);
            writer.write_int(this.treasure_rewards_num);
        }

    }
}
