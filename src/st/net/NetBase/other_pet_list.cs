/*
 * Reads and writes a single uint pet_id per entry, with one reader call and one writer call.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class other_pet_list
    {
        public uint pet_id;

        public other_pet_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.pet_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.pet_id);
        }

    }
}
