/*
 * Serialises an exchange entry: three uint values, then two lists of item_list, products and
 * outputs, each preceded by its own ushort count. The lists are handled one after the other, so
 * the outputs count is read only after every product entry has been consumed, and both methods
 * keep products before outputs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace st.net.NetBase
{
    public class exchange_des
    {
        public uint type;
        public uint picked_time;
        public uint max_time;

        /// <summary>
        /// Both lists start empty, so toBinary on a new instance writes two zero counts.
        /// </summary>
        public List<item_list> products = new List<item_list>();

        public List<item_list> outputs = new List<item_list>();

        public exchange_des()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.type = reader.Read_uint();
            this.picked_time = reader.Read_uint();
            this.max_time = reader.Read_uint();
            ushort products_num = reader.Read_ushort();
            this.products = new List<item_list>();
            for (int i = 0; i < products_num; i++)
            {
                    item_list products_ = new item_list();
                    products_.fromBinary(reader);
                    this.products.Add(products_);
            }
            // With products_num 2 and outputs_num 1, the reader takes two item_list records, then
            // this count, then one more record.
            ushort outputs_num = reader.Read_ushort();
            this.outputs = new List<item_list>();
            for (int i = 0; i < outputs_num; i++)
            {
                    item_list outputs_ = new item_list();
                    outputs_.fromBinary(reader);
                    this.outputs.Add(outputs_);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.type);
            writer.write_int(this.picked_time);
            writer.write_int(this.max_time);
            // The ushort cast wraps counts above 65535, and the loop writes only the wrapped
            // number of entries.
            ushort products_num = (ushort)this.products.Count;
            writer.write_short(products_num);
            for (int i = 0; i < products_num; i++)
            {
                item_list products_ = this.products[i];
                products_.toBinary(writer);
            }
            ushort outputs_num = (ushort)this.outputs.Count;
            writer.write_short(outputs_num);
            for (int i = 0; i < outputs_num; i++)
            {
                item_list outputs_ = this.outputs[i];
                outputs_.toBinary(writer);
            }
        }

    }
}
