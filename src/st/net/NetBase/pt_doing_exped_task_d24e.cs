/*
 * Holds message 53838 (0xD24E), a list of expedition_list records behind a leading ushort count.
 * toBinary writes that count and then each element in index order, and fromBinary reads them back
 * into a fresh list.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_doing_exped_task_d24e : Pt  {
		 public List<expedition_list> datas = new List<expedition_list>(); 

		public pt_doing_exped_task_d24e() {Id = 53838;}
		public override Pt createNew (){ return new pt_doing_exped_task_d24e(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort datas_n = reader.Read_ushort();
datas = new List<expedition_list>();
for(int i = 0; i < datas_n; ++i) {expedition_list _datas = new expedition_list(); _datas.fromBinary(reader);datas.Add(_datas);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort datas_n = (ushort)datas.Count;
// An empty datas list is written as a zero count with no elements after it.
writer.write_short(datas_n);
for(int datas_i = 0; datas_i < datas_n; ++datas_i) {expedition_list _element0 = datas[datas_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
