/*
 * Serialises one entry as a ulong by_uid, a uint by_prof, a string by_name and two uint levels,
 * by_lev and by_vip_lev, in matching order in both methods. Its layout matches guild_team_list
 * only in the first three fields.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class who_thump_up_list
    {
        public ulong by_uid;
        public uint by_prof;
        public string by_name;
        public uint by_lev;
        public uint by_vip_lev;

        public who_thump_up_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.by_uid = reader.Read_ulong();
            this.by_prof = reader.Read_uint();
            this.by_name = reader.Read_str();
            this.by_lev = reader.Read_uint();
            this.by_vip_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.by_uid);
            writer.write_int(this.by_prof);
            writer.write_str(this.by_name);
            writer.write_int(this.by_lev);
            writer.write_int(this.by_vip_lev);
        }

    }
}
