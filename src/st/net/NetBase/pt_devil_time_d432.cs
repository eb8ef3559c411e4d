/*
 * Round-trips message 54322, whose payload is a single uint time: fromBinary reads it with
 * Read_uint, and toBinary writes it back through write_int.
 */
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_devil_time_d432 : Pt  {
		 public uint time; 

		public pt_devil_time_d432() {Id = 54322;}
		public override Pt createNew (){ return new pt_devil_time_d432(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
time  = reader.Read_uint();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_int(time); 
			return writer.data;
		}
	}
}
