/*
 * Serialises a uint, data, placed between two strings, name and ent_name, with fromBinary and
 * toBinary visiting all three in the same order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class five_act_info
    {
        public string name;
        public uint data;
        public string ent_name;

        public five_act_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.name = reader.Read_str();
            this.data = reader.Read_uint();
            this.ent_name = reader.Read_str();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(this.name);
            writer.write_int(this.data);
            writer.write_str(this.ent_name);
        }

    }
}
