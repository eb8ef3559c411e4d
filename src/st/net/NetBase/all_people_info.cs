/*
 * Reads and writes a record of three uint fields followed by a ushort-counted list of
 * treasure_rewards_info, with fromBinary and toBinary visiting the fields in the same order so the
 * two layouts stay aligned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class all_people_info
    {
        public uint all_people_id;
        public uint all_people_data_time;
        public uint all_people_state;

        /// <summary>
        /// Initialised so that toBinary on a freshly constructed instance writes a zero count
        /// instead of failing on a null list.
        /// </summary>
        public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

        public all_people_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.all_people_id = reader.Read_uint();
            this.all_people_data_time = reader.Read_uint();
            this.all_people_state = reader.Read_uint();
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
            writer.write_int(this.all_people_id);
            writer.write_int(this.all_people_data_time);
            writer.write_int(this.all_people_state);
            // The count is cast to ushort. With 65537 entries it becomes 1, and because the loop
            // uses the same value, only the first entry is written, so the prefix and the elements
            // still agree.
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
