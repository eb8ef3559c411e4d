/*
 * Reads and writes a damage entry as a signed int rank, a string name and a signed int damage,
 * using Read_int and write_int for both numbers in matching order.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class war_damage
    {
        public int rank;
        public string name;
        public int damage;

        public war_damage()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.rank = reader.Read_int();
            this.name = reader.Read_str();
            this.damage = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.rank);
            writer.write_str(this.name);
            writer.write_int(this.damage);
        }

    }
}
