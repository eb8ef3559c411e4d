/*
 * Message 53657 (0xD199) holds a ushort-counted list of entourage_mastery_info records. Each
 * record serializes itself through the reader or writer that this class creates per call, in the
 * same index order on both sides.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_mastery_grow_d199 : Pt  {
		 public List<entourage_mastery_info> entourage_mastery_info = new List<entourage_mastery_info>(); 

		public pt_entourage_mastery_grow_d199() {Id = 53657;}
		public override Pt createNew (){ return new pt_entourage_mastery_grow_d199(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort entourage_mastery_info_n = reader.Read_ushort();
// A new list replaces the one built by the field initializer, so contents from before the decode
// never mix into the decoded message.
entourage_mastery_info = new List<entourage_mastery_info>();
for(int i = 0; i < entourage_mastery_info_n; ++i) {entourage_mastery_info _entourage_mastery_info = new entourage_mastery_info(); _entourage_mastery_info.fromBinary(reader);entourage_mastery_info.Add(_entourage_mastery_info);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort entourage_mastery_info_n = (ushort)entourage_mastery_info.Count;
writer.write_short(entourage_mastery_info_n);
for(int entourage_mastery_info_i = 0; entourage_mastery_info_i < entourage_mastery_info_n; ++entourage_mastery_info_i) {entourage_mastery_info _element0 = entourage_mastery_info[entourage_mastery_info_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
