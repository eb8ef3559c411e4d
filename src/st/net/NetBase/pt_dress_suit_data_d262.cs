/*
 * Message 53858 transfers id_list entries in the dress_suit_list field. They are encoded as a
 * ushort count followed by each entry's own binary form and decoded in the same order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_dress_suit_data_d262 : Pt  {
		 public List<id_list> dress_suit_list = new List<id_list>(); 

		public pt_dress_suit_data_d262() {Id = 53858;}
		public override Pt createNew (){ return new pt_dress_suit_data_d262(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort dress_suit_list_n = reader.Read_ushort();
dress_suit_list = new List<id_list>();
for(int i = 0; i < dress_suit_list_n; ++i) {id_list _dress_suit_list = new id_list(); _dress_suit_list.fromBinary(reader);dress_suit_list.Add(_dress_suit_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
// The list must be non-null here; if dress_suit_list were set to null, reading Count would throw
// before anything is written.
ushort dress_suit_list_n = (ushort)dress_suit_list.Count;
writer.write_short(dress_suit_list_n);
for(int dress_suit_list_i = 0; dress_suit_list_i < dress_suit_list_n; ++dress_suit_list_i) {id_list _element0 = dress_suit_list[dress_suit_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
