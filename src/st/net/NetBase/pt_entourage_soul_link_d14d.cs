/*
 * Message 53581 (0xD14D) carries a ushort-counted list of entourage_soul_link records. Decoding
 * and encoding walk the list in the same order, and each element handles its own fields on the
 * shared reader or writer.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_soul_link_d14d : Pt  {
		 public List<entourage_soul_link> entourage_soul_link = new List<entourage_soul_link>(); 

		public pt_entourage_soul_link_d14d() {Id = 53581;}
		public override Pt createNew (){ return new pt_entourage_soul_link_d14d(); }

		public override void fromBinary(byte[] binary) {
// reader is an inherited field that is set anew on each call. The nested elements receive this
// same instance rather than the raw bytes, so they continue from its current position.
reader = new ByteReader(binary);
ushort entourage_soul_link_n = reader.Read_ushort();
entourage_soul_link = new List<entourage_soul_link>();
for(int i = 0; i < entourage_soul_link_n; ++i) {entourage_soul_link _entourage_soul_link = new entourage_soul_link(); _entourage_soul_link.fromBinary(reader);entourage_soul_link.Add(_entourage_soul_link);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort entourage_soul_link_n = (ushort)entourage_soul_link.Count;
writer.write_short(entourage_soul_link_n);
for(int entourage_soul_link_i = 0; entourage_soul_link_i < entourage_soul_link_n; ++entourage_soul_link_i) {entourage_soul_link _element0 = entourage_soul_link[entourage_soul_link_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
