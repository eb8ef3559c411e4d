/*
 * Message 53528 (0xD118) holds one list of get_success_list records, encoded as a ushort count
 * followed by each record in index order and decoded back in that order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_succeed_d118 : Pt  {
		 public List<get_success_list> get_success_list = new List<get_success_list>(); 

		public pt_entourage_succeed_d118() {Id = 53528;}
		public override Pt createNew (){ return new pt_entourage_succeed_d118(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort get_success_list_n = reader.Read_ushort();
get_success_list = new List<get_success_list>();
// Every record's fromBinary advances the shared reader past its own fields, so a record that reads
// too few or too many bytes would misalign every record after it.
for(int i = 0; i < get_success_list_n; ++i) {get_success_list _get_success_list = new get_success_list(); _get_success_list.fromBinary(reader);get_success_list.Add(_get_success_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort get_success_list_n = (ushort)get_success_list.Count;
writer.write_short(get_success_list_n);
for(int get_success_list_i = 0; get_success_list_i < get_success_list_n; ++get_success_list_i) {get_success_list _element0 = get_success_list[get_success_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
