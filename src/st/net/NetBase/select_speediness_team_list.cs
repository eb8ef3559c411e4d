/*
 * Serialises a team entry as a ulong uid, a uint lev, a string name and then three uint values
 * (number, need_gs and need_lev), written by toBinary in the order fromBinary reads them.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class select_speediness_team_list
    {
        public ulong uid;
        public uint lev;
        public string name;
        public uint number;
        public uint need_gs;
        public uint need_lev;

        public select_speediness_team_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.uid = reader.Read_ulong();
            this.lev = reader.Read_uint();
            // The name sits between lev and number, so the three trailing uints are found by where
            // the string ends.
            this.name = reader.Read_str();
            this.number = reader.Read_uint();
            this.need_gs = reader.Read_uint();
            this.need_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);
            writer.write_int(this.lev);
            writer.write_str(this.name);
            writer.write_int(this.number);
            writer.write_int(this.need_gs);
            writer.write_int(this.need_lev);
        }

    }
}
