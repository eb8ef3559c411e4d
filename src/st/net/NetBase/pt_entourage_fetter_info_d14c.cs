/*
 * Message 53580 (0xD14C) wraps one list of entourage_fetter_info records. fromBinary reads a
 * ushort count and decodes that many records into a new list, and toBinary writes the count
 * followed by each record in index order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_fetter_info_d14c : Pt  {
		 public List<entourage_fetter_info> entourage_fetter_info = new List<entourage_fetter_info>(); 

		public pt_entourage_fetter_info_d14c() {Id = 53580;}
		public override Pt createNew (){ return new pt_entourage_fetter_info_d14c(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort entourage_fetter_info_n = reader.Read_ushort();
entourage_fetter_info = new List<entourage_fetter_info>();
for(int i = 0; i < entourage_fetter_info_n; ++i) {entourage_fetter_info _entourage_fetter_info = new entourage_fetter_info(); _entourage_fetter_info.fromBinary(reader);entourage_fetter_info.Add(_entourage_fetter_info);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort entourage_fetter_info_n = (ushort)entourage_fetter_info.Count;
// An example of the ushort cast: 70000 entries become 4464. Only the first 4464 entries are then
// written, which keeps the header consistent with the body.
writer.write_short(entourage_fetter_info_n);
for(int entourage_fetter_info_i = 0; entourage_fetter_info_i < entourage_fetter_info_n; ++entourage_fetter_info_i) {entourage_fetter_info _element0 = entourage_fetter_info[entourage_fetter_info_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
