/*
 * Message 53531 (0xD11B) carries one list of donation_record_list entries. The list is preceded by
 * its ushort count, and each entry serializes itself on the shared reader or writer, so the
 * per-entry layout lives in that type.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_donation_record_list_d11b : Pt  {
		 public List<donation_record_list> donation_record_list = new List<donation_record_list>(); 

		public pt_donation_record_list_d11b() {Id = 53531;}
		public override Pt createNew (){ return new pt_donation_record_list_d11b(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
// The count is read first. For example, a count of 3 runs the loop three times, and each new
// donation_record_list pulls its own fields from the reader in turn.
ushort donation_record_list_n = reader.Read_ushort();
donation_record_list = new List<donation_record_list>();
for(int i = 0; i < donation_record_list_n; ++i) {donation_record_list _donation_record_list = new donation_record_list(); _donation_record_list.fromBinary(reader);donation_record_list.Add(_donation_record_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort donation_record_list_n = (ushort)donation_record_list.Count;
writer.write_short(donation_record_list_n);
for(int donation_record_list_i = 0; donation_record_list_i < donation_record_list_n; ++donation_record_list_i) {donation_record_list _element0 = donation_record_list[donation_record_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
