/*
 * Serialises one deputy entry: a ulong uid, a string name, a byte prof, three ushort levels and a
 * byte flag, with toBinary writing exactly what fromBinary reads, field for field.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class deputy_list
    {
        public ulong uid;
        public string name;
        public byte prof;
        public ushort military_lev;
        public ushort lev;
        public ushort limit_lev;
        public byte can_worship;

        public deputy_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.uid = reader.Read_ulong();
            this.name = reader.Read_str();
            this.prof = reader.Read_byte();
            // The three ushort levels are adjacent and look alike on the wire, so only their
            // position tells military_lev, lev and limit_lev apart.
            this.military_lev = reader.Read_ushort();
            this.lev = reader.Read_ushort();
            this.limit_lev = reader.Read_ushort();
            this.can_worship = reader.Read_byte();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.uid);
            writer.write_str(this.name);
            writer.write_byte(this.prof);
            writer.write_short(this.military_lev);
            writer.write_short(this.lev);
            writer.write_short(this.limit_lev);
            writer.write_byte(this.can_worship);
        }

    }
}
