/*
 * Message 53896 (0xD288) holds two uints, num and time, then three floats, x, y and z. There are
 * no counts, so the encoding is just the five values in declaration order.
 */
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_escort_car_info_d288 : Pt  {
		 public uint num; 
		 public uint time; 
		 public float x; 
		 public float y; 
		 public float z; 

		public pt_escort_car_info_d288() {Id = 53896;}
		public override Pt createNew (){ return new pt_escort_car_info_d288(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
num  = reader.Read_uint();
time  = reader.Read_uint();
// x, y and z are read one after another, and toBinary writes them in the same x, y, z order.
x  = reader.Read_float();
y  = reader.Read_float();
z  = reader.Read_float();
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_int(num); 
			writer.write_int(time); 
			writer.write_float(x); 
			writer.write_float(y); 
			writer.write_float(z); 
			return writer.data;
		}
	}
}
