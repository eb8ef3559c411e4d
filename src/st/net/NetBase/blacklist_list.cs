/*
 * Reads and writes one blacklist entry made of a ulong uid, a string name, a byte prof, a ushort
 * level, a byte vip and a uint fighting, in the order that fromBinary and toBinary share.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class blacklist_list
    {
        public ulong blacklist_uid;
        public string blacklist_name;
        public byte blacklist_prof;
        public ushort blacklist_lev;
        public byte vip;
        public uint fighting;

        public blacklist_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.blacklist_uid = reader.Read_ulong();
            this.blacklist_name = reader.Read_str();
            this.blacklist_prof = reader.Read_byte();
            this.blacklist_lev = reader.Read_ushort();
            this.vip = reader.Read_byte();
            this.fighting = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // The ulong uid goes out through write_long and the ushort level through write_short,
            // so each writer call pairs with its counterpart in fromBinary.
            writer.write_long(this.blacklist_uid);
            writer.write_str(this.blacklist_name);
            writer.write_byte(this.blacklist_prof);
            writer.write_short(this.blacklist_lev);
            writer.write_byte(this.vip);
            writer.write_int(this.fighting);
        }

    }
}
