/*
 * Reads and writes one entourage entry: a ulong owner uid followed by four uint fields, entype,
 * lev, star and fighting. It starts with the same two fields as exped_entourage_list and adds the
 * last three.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class rent_entourage_list
    {
        public ulong owner_uid;
        public uint entype;
        public uint lev;
        public uint star;
        public uint fighting;

        public rent_entourage_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.owner_uid = reader.Read_ulong();
            this.entype = reader.Read_uint();
            this.lev = reader.Read_uint();
            this.star = reader.Read_uint();
            this.fighting = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(this.owner_uid);
            writer.write_int(this.entype);
            writer.write_int(this.lev);
            writer.write_int(this.star);
            writer.write_int(this.fighting);
        }

    }
}
