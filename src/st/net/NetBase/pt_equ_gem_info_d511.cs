/*
 * Message 54545 (0xD511) carries equ_gem_list records behind a ushort count. fromBinary rebuilds
 * the list, and toBinary emits the count and then each record.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_equ_gem_info_d511 : Pt  {
		 public List<equ_gem_list> equ_gem_list = new List<equ_gem_list>(); 

		public pt_equ_gem_info_d511() {Id = 54545;}
		public override Pt createNew (){ return new pt_equ_gem_info_d511(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort equ_gem_list_n = reader.Read_ushort();
equ_gem_list = new List<equ_gem_list>();
for(int i = 0; i < equ_gem_list_n; ++i) {equ_gem_list _equ_gem_list = new equ_gem_list(); _equ_gem_list.fromBinary(reader);equ_gem_list.Add(_equ_gem_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort equ_gem_list_n = (ushort)equ_gem_list.Count;
// A zero count is written for an empty list, and fromBinary then produces an empty list.
writer.write_short(equ_gem_list_n);
for(int equ_gem_list_i = 0; equ_gem_list_i < equ_gem_list_n; ++equ_gem_list_i) {equ_gem_list _element0 = equ_gem_list[equ_gem_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
