/*
 * Reads and writes a part entry of four uint values (id, level, star and break) in one fixed order
 * shared by fromBinary and toBinary. Because all four have the same type, a reordering on one side
 * would swap values without any error.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class part_list
    {
        public uint part_id;
        public uint part_lev;
        public uint part_star;
        public uint part_break;

        public part_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.part_id = reader.Read_uint();
            this.part_lev = reader.Read_uint();
            this.part_star = reader.Read_uint();
            this.part_break = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.part_id);
            writer.write_int(this.part_lev);
            writer.write_int(this.part_star);
            writer.write_int(this.part_break);
        }

    }
}
