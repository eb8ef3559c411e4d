/*
 * Serialises one team member as a ulong uid, a uint prof, a string name and five further uint
 * fields, read and written in matching order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class guild_team_list
    {
        public ulong uid;
        public uint prof;
        public string name;
        public uint gs;
        public uint lev;
        public uint state;
        public uint post;
        public uint crud_state;

        public guild_team_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.uid = reader.Read_ulong();
            this.prof = reader.Read_uint();
            // Here the name follows prof, whereas in atlas_team_list it comes right after the id,
            // so the field order belongs to each record type.
            this.name = reader.Read_str();
            this.gs = reader.Read_uint();
            this.lev = reader.Read_uint();
            this.state = reader.Read_uint();
            this.post = reader.Read_uint();
            this.crud_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);
            writer.write_int(this.prof);
            writer.write_str(this.name);
            writer.write_int(this.gs);
            writer.write_int(this.lev);
            writer.write_int(this.state);
            writer.write_int(this.post);
            writer.write_int(this.crud_state);
        }

    }
}
