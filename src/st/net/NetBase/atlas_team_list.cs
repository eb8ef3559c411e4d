/*
 * Serialises one teammate entry: a ulong id, a string name, a byte, a ushort level and two uint
 * coordinates, read and written in that order so each method mirrors the other.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class atlas_team_list
    {
        public ulong teammate_id;
        public string teammate_name;
        public byte teammate_prof;
        public ushort teammate_lev;
        public uint teammate_x;
        public uint teammate_z;

        public atlas_team_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.teammate_id = reader.Read_ulong();
            // The string sits between fixed-width fields, so a misread string shifts every field
            // read after it.
            this.teammate_name = reader.Read_str();
            this.teammate_prof = reader.Read_byte();
            this.teammate_lev = reader.Read_ushort();
            this.teammate_x = reader.Read_uint();
            this.teammate_z = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.teammate_id);
            writer.write_str(this.teammate_name);
            writer.write_byte(this.teammate_prof);
            writer.write_short(this.teammate_lev);
            writer.write_int(this.teammate_x);
            writer.write_int(this.teammate_z);
        }

    }
}
