/*
 * Message 53607 holds a ulong uid followed by a byte star. They are read with Read_ulong and
 * Read_byte and written with write_long and write_byte, in the same order.
 */
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_star_d167 : Pt  {
		 public ulong uid; 
		 public byte star; 

		public pt_entourage_star_d167() {Id = 53607;}
		public override Pt createNew (){ return new pt_entourage_star_d167(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
uid  = reader.Read_ulong();
star  = reader.Read_byte();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_long(uid); 
			writer.write_byte(star); 
			return writer.data;
		}
	}
}
