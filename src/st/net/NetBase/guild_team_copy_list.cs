/*
 * Reads and writes two uint values, scene_id then wave_number, in the same order so both methods
 * use one layout.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class guild_team_copy_list
    {
        public uint scene_id;
        public uint wave_number;

        public guild_team_copy_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.scene_id = reader.Read_uint();
            this.wave_number = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.scene_id);
            writer.write_int(this.wave_number);
        }

    }
}
