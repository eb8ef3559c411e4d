/*
 * Message 53846 carries two ushort-counted lists, each followed by an int: id_list entries then
 * en_exp, and item_list entries then item_ex. Nothing marks where a section ends. The reader
 * position after the last en_list element is where en_exp is read, so both methods must keep this
 * four-part order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_expedition_reward_d256 : Pt  {
		 public List<id_list> en_list = new List<id_list>(); 
		 public int en_exp; 
		 public List<item_list> items = new List<item_list>(); 
		 public int item_ex; 

		public pt_entourage_expedition_reward_d256() {Id = 53846;}
		public override Pt createNew (){ return new pt_entourage_expedition_reward_d256(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort en_list_n = reader.Read_ushort();
en_list = new List<id_list>();
for(int i = 0; i < en_list_n; ++i) {id_list _en_list = new id_list(); _en_list.fromBinary(reader);en_list.Add(_en_list);}
en_exp  = reader.Read_int();
ushort items_n = reader.Read_ushort();
items = new List<item_list>();
// The loop variable i is reused here. It is scoped to each for statement, so the two loops do not
// interfere.
for(int i = 0; i < items_n; ++i) {item_list _items = new item_list(); _items.fromBinary(reader);items.Add(_items);}
item_ex  = reader.Read_int();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort en_list_n = (ushort)en_list.Count;
writer.write_short(en_list_n);
for(int en_list_i = 0; en_list_i < en_list_n; ++en_list_i) {id_list _element0 = en_list[en_list_i]; _element0.toBinary(writer);}
			// en_exp sits between the two lists on the wire, so moving this write would shift
			// every later value read by fromBinary.
			writer.write_int(en_exp); 
ushort items_n = (ushort)items.Count;
writer.write_short(items_n);
for(int items_i = 0; items_i < items_n; ++items_i) {item_list _element1 = items[items_i]; _element1.toBinary(writer);}
			writer.write_int(item_ex); 
			return writer.data;
		}
	}
}
