/*
 * Serialises one guild_red_list entry: four uint fields (id, guild_id, config and state), a
 * give_name string and a uint time, with toBinary writing the fields in the order fromBinary reads
 * them.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class guild_red_list
    {
        public uint id;
        public uint guild_id;
        public uint config;
        public uint state;
        public string give_name;
        public uint time;

        public guild_red_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.id = reader.Read_uint();
            this.guild_id = reader.Read_uint();
            this.config = reader.Read_uint();
            this.state = reader.Read_uint();
            // The string comes before time, so time is read from wherever the string's encoding
            // ends.
            this.give_name = reader.Read_str();
            this.time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);
            writer.write_int(this.guild_id);
            writer.write_int(this.config);
            writer.write_int(this.state);
            writer.write_str(this.give_name);
            writer.write_int(this.time);
        }

    }
}
