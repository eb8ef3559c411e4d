/*
 * Message 53612 (0xD16C) holds two uints, sort then id. They are decoded with Read_uint and
 * encoded with write_int in matching order.
 */
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_equip_and_entourage_succeed_d16c : Pt  {
		 public uint sort; 
		 public uint id; 

		public pt_equip_and_entourage_succeed_d16c() {Id = 53612;}
		public override Pt createNew (){ return new pt_equip_and_entourage_succeed_d16c(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
// sort comes before id on the wire, so swapping these reads would exchange the two values.
sort  = reader.Read_uint();
id  = reader.Read_uint();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_int(sort); 
			writer.write_int(id); 
			return writer.data;
		}
	}
}
