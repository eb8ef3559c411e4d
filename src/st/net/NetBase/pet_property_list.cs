/*
 * Reads and writes a property id and its value as two uint fields, in the same order in fromBinary
 * and toBinary.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class pet_property_list
    {
        public uint property_id;
        public uint property_val;

        public pet_property_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.property_id = reader.Read_uint();
            this.property_val = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.property_id);
            writer.write_int(this.property_val);
        }

    }
}
