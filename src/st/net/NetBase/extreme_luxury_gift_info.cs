/*
 * Serialises a gift tier made of a uint rewards id, a uint condition time and a ushort-counted
 * list of treasure_rewards_info. Each list entry reads or writes its own fields on the shared
 * reader or writer, and in both methods the list follows the two uints.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class extreme_luxury_gift_info
    {
        public uint treasure_rewards_id;
        public uint rewards_condition_time;

        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public extreme_luxury_gift_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.treasure_rewards_id = reader.Read_uint();
            this.rewards_condition_time = reader.Read_uint();
            ushort treasure_rewards_info_num = reader.Read_ushort();
            // Because the list is replaced rather than cleared, any reference held to the previous
            // list keeps its old entries.
            this.treasure_rewards_info = new List<treasure_rewards_info>();
            for (int i = 0; i < treasure_rewards_info_num; i++)
            {
                    treasure_rewards_info treasure_rewards_info_ = new treasure_rewards_info();
                    treasure_rewards_info_.fromBinary(reader);
                    this.treasure_rewards_info.Add(treasure_rewards_info_);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.treasure_rewards_id);
            writer.write_int(this.rewards_condition_time);
            // A count above 65535 wraps in the cast, and the loop bound uses the wrapped value.
            ushort treasure_rewards_info_num = (ushort)this.treasure_rewards_info.Count;
            writer.write_short(treasure_rewards_info_num);
            for (int i = 0; i < treasure_rewards_info_num; i++)
            {
                treasure_rewards_info treasure_rewards_info_ = this.treasure_rewards_info[i];
                treasure_rewards_info_.toBinary(writer);
            }
        }

    }
}
