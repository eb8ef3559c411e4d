/*
 * Serialises one rank band: uint start and end ranks, a name string, a uint recharge value and a
 * ushort-counted list of treasure_rewards_info whose entries read and write themselves on the
 * shared reader or writer. The fields and the list appear in the same order in fromBinary and
 * toBinary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class recharge_rank_list
    {
        /// <summary>
        /// These bounds are uint, whereas consume_rank_list carries its bounds as ushort, so the
        /// two records are not interchangeable on the wire.
        /// </summary>
        public uint start_rank;
        public uint end_rank;
        public string rank_name;
        public uint rank_recharge;

        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public recharge_rank_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.start_rank = reader.Read_uint();
            this.end_rank = reader.Read_uint();
            this.rank_name = reader.Read_str();
            this.rank_recharge = reader.Read_uint();
            ushort treasure_rewards_info_num = reader.Read_ushort();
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
            writer.write_int(this.start_rank);
            writer.write_int(this.end_rank);
            writer.write_str(this.rank_name);
            writer.write_int(this.rank_recharge);
            // With two entries, 2 is written as the count and then each entry writes its type and
            // num, giving the layout fromBinary reads.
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
