/*
 * Reads and writes a record of a string name and two signed int values, item and num, using
 * Read_int and write_int in the same order on both sides.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class gamble_record
    {
        public string name;
        public int item;
        public int num;

        public gamble_record()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.name = reader.Read_str();
            this.item = reader.Read_int();
            this.num = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(this.name);
            writer.write_int(this.item);
            writer.write_int(this.num);
        }

    }
}
