/*
 * Reads and writes one uint equip_id, a single value per entry in each direction.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class mount_equip_list
    {
        public uint equip_id;

        public mount_equip_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.equip_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.equip_id);
        }

    }
}
