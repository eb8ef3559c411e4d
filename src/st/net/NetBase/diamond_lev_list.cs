/*
 * Decodes and encodes a record of two uint values followed by a ushort count and that many
 * stat_item_list entries. Each entry is read and written by the entry itself against the shared
 * reader or writer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class diamond_lev_list
    {
        public uint diam_Lev;
        public uint day;

        public List<stat_item_list> items = new List<stat_item_list>();

        public diamond_lev_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.diam_Lev = reader.Read_uint();
            this.day = reader.Read_uint();
            ushort items_num = reader.Read_ushort();
            // A fresh list replaces any earlier one, so repeated fromBinary calls do not pile up
            // items, and a count of 0 leaves the list empty.
            this.items = new List<stat_item_list>();
            for (int i = 0; i < items_num; i++)
            {
                    stat_item_list items_ = new stat_item_list();
                    items_.fromBinary(reader);
                    this.items.Add(items_);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.diam_Lev);
            writer.write_int(this.day);
            ushort items_num = (ushort)this.items.Count;
            writer.write_short(items_num);
            for (int i = 0; i < items_num; i++)
            {
                stat_item_list items_ = this.items[i];
                items_.toBinary(writer);
            }
        }

    }
}
