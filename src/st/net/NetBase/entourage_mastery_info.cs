/*
 * Serialises one entourage type as a uint type followed by a ushort count and that many
 * entourage_mastery_list entries. fromBinary hands each entry to
 * entourage_mastery_list.fromBinary, which reads a uint id and a ushort level, and toBinary does
 * the reverse by calling toBinary on each entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class entourage_mastery_info
    {
        public uint entourage_type;

        public List<entourage_mastery_list> entourage_mastery_list = new List<entourage_mastery_list>();

        public entourage_mastery_info()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.entourage_type = reader.Read_uint();
            ushort entourage_mastery_list_num = reader.Read_ushort();
            this.entourage_mastery_list = new List<entourage_mastery_list>();
            for (int i = 0; i < entourage_mastery_list_num; i++)
            {
                    entourage_mastery_list entourage_mastery_list_ = new entourage_mastery_list();
                    entourage_mastery_list_.fromBinary(reader);
                    this.entourage_mastery_list.Add(entourage_mastery_list_);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.entourage_type);
            // With three entries, the count 3 is written first and the loop then writes three
            // id/level pairs, which is the layout fromBinary expects.
            ushort entourage_mastery_list_num = (ushort)this.entourage_mastery_list.Count;
            writer.write_short(entourage_mastery_list_num);
            for (int i = 0; i < entourage_mastery_list_num; i++)
            {
                entourage_mastery_list entourage_mastery_list_ = this.entourage_mastery_list[i];
                entourage_mastery_list_.toBinary(writer);
            }
        }

    }
}
