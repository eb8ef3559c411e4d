/*
 * Reads and writes an entry of two uint ids, a pwd_context string, a uint state, a give_name
 * string and a uint time, in the same order in both methods.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class pwd_red_list
    {
        public uint id;
        public uint guild_id;
        public string pwd_context;
        public uint state;
        public string give_name;
        public uint time;

        public pwd_red_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.id = reader.Read_uint();
            this.guild_id = reader.Read_uint();
            // Two strings are interleaved with uint fields, so where state and time sit depends on
            // the encoded lengths of the strings before them.
            this.pwd_context = reader.Read_str();
            this.state = reader.Read_uint();
            this.give_name = reader.Read_str();
            this.time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.id);
            writer.write_int(this.guild_id);
            writer.write_str(this.pwd_context);
            writer.write_int(this.state);
            writer.write_str(this.give_name);
            writer.write_int(this.time);
        }

    }
}
