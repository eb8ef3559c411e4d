/*
 * Message 53611 (0xD16B) carries equip_rewards_list records framed by a ushort count. Each record
 * writes and reads itself on the shared writer or reader in index order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_equip_rewards_d16b : Pt  {
		 public List<equip_rewards_list> equip_rewards_list = new List<equip_rewards_list>(); 

		public pt_equip_rewards_d16b() {Id = 53611;}
		public override Pt createNew (){ return new pt_equip_rewards_d16b(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort equip_rewards_list_n = reader.Read_ushort();
equip_rewards_list = new List<equip_rewards_list>();
for(int i = 0; i < equip_rewards_list_n; ++i) {equip_rewards_list _equip_rewards_list = new equip_rewards_list(); _equip_rewards_list.fromBinary(reader);equip_rewards_list.Add(_equip_rewards_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
// The list must be non-null, since Count is read unconditionally. A cast that keeps only the low
// 16 bits limits lossless encoding to 65535 records.
ushort equip_rewards_list_n = (ushort)equip_rewards_list.Count;
writer.write_short(equip_rewards_list_n);
for(int equip_rewards_list_i = 0; equip_rewards_list_i < equip_rewards_list_n; ++equip_rewards_list_i) {equip_rewards_list _element0 = equip_rewards_list[equip_rewards_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
