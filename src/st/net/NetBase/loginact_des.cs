/*
 * Reads and writes a record of two uint values, type and picked, followed by a ushort count and
 * that many item_list products. Each product decodes or encodes its own fields on the shared
 * reader or writer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class loginact_des
    {
        public uint type;
        public uint picked;

        public List<item_list> products = new List<item_list>();

        public loginact_des()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.type = reader.Read_uint();
            this.picked = reader.Read_uint();
            ushort products_num = reader.Read_ushort();
            // A fresh list replaces the previous one, and a count of 0 leaves products empty
            // rather than null.
            this.products = new List<item_list>();
            for (int i = 0; i < products_num; i++)
            {
                    item_list products_ = new item_list();
                    products_.fromBinary(reader);
                    this.products.Add(products_);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.type);
            writer.write_int(this.picked);
            ushort products_num = (ushort)this.products.Count;
            writer.write_short(products_num);
            for (int i = 0; i < products_num; i++)
            {
                item_list products_ = this.products[i];
                products_.toBinary(writer);
            }
        }

    }
}
