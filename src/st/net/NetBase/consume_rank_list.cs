/*
 * Serialises one rank band: two ushort rank bounds, a name string, a uint consume value and a
 * ushort-counted list of treasure_rewards_info. fromBinary reads the list by creating each entry
 * and letting it consume its own fields from the same reader, and toBinary writes the entries back
 * in list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class consume_rank_list
    {
        /// <summary>
        /// Unlike recharge_rank_list, whose rank bounds are uint, these bounds are read and written
        /// as ushort.
        /// </summary>
        public ushort start_rank;
        public ushort end_rank;
        public string rank_name;
        public uint rank_consume;

        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public consume_rank_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.start_rank = reader.Read_ushort();
            this.end_rank = reader.Read_ushort();
            this.rank_name = reader.Read_str();
            this.rank_consume = reader.Read_uint();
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
            writer.write_short(this.start_rank);
            writer.write_short(this.end_rank);
            writer.write_str(this.rank_name);
            writer.write_int(this.rank_consume);
            // The cast cuts a list longer than 65535 down to Count modulo 65536, and the loop then
            // writes only that many entries.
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
