/*
 * Serialises a wheel config entry as two uint fields, a signed int item and a float num, read and
 * written in that order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class turning_wheel_config_list
    {
        public uint config_id;
        public uint wheelType;
        public int item;
        public float num;

        public turning_wheel_config_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.config_id = reader.Read_uint();
            this.wheelType = reader.Read_uint();
            this.item = reader.Read_int();
            // num is a float, paired as Read_float in fromBinary and write_float in toBinary, and
            // it is the only non-integer field here.
            this.num = reader.Read_float();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.config_id);
            writer.write_int(this.wheelType);
            writer.write_int(this.item);
            writer.write_float(this.num);
        }

    }
}
