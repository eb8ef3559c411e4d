/*
 * Message 53249 (0xD001) pairs an int error code with a ushort-counted list of normal_info entries
 * in msg. toBinary writes the code before the list, and fromBinary reads them back in that order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_error_info_d001 : Pt  {
		 public int error; 
		 public List<normal_info> msg = new List<normal_info>(); 

		public pt_error_info_d001() {Id = 53249;}
		public override Pt createNew (){ return new pt_error_info_d001(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
error  = reader.Read_int();
ushort msg_n = reader.Read_ushort();
msg = new List<normal_info>();
for(int i = 0; i < msg_n; ++i) {normal_info _msg = new normal_info(); _msg.fromBinary(reader);msg.Add(_msg);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_int(error); 
// For an empty msg list, only the error code and a zero count are written.
ushort msg_n = (ushort)msg.Count;
writer.write_short(msg_n);
for(int msg_i = 0; msg_i < msg_n; ++msg_i) {normal_info _element1 = msg[msg_i]; _element1.toBinary(writer);}
			return writer.data;
		}
	}
}
