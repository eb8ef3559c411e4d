/*
 * Message 53279 (0xD01F) holds a uint oid and a byte played_state, read and written in that order
 * with no length prefix.
 */
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_create_d01f : Pt  {
		 public uint oid; 
		 public byte played_state; 

		public pt_entourage_create_d01f() {Id = 53279;}
		public override Pt createNew (){ return new pt_entourage_create_d01f(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
oid  = reader.Read_uint();
played_state  = reader.Read_byte();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			// The uint is passed to write_int, and fromBinary pairs it with Read_uint.
			writer.write_int(oid); 
			writer.write_byte(played_state); 
			return writer.data;
		}
	}
}
