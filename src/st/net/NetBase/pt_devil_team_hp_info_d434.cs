/*
 * Carries message 54324, whose whole payload is one ushort-counted list of devil_team_hp_list
 * records. Each call starts a fresh ByteReader or ByteWriter in the inherited fields, and every
 * element decoder advances that same reader past the count.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_devil_team_hp_info_d434 : Pt  {
		 public List<devil_team_hp_list> devil_team_hp_list = new List<devil_team_hp_list>(); 

		public pt_devil_team_hp_info_d434() {Id = 54324;}
		public override Pt createNew (){ return new pt_devil_team_hp_info_d434(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort devil_team_hp_list_n = reader.Read_ushort();
devil_team_hp_list = new List<devil_team_hp_list>();
for(int i = 0; i < devil_team_hp_list_n; ++i) {devil_team_hp_list _devil_team_hp_list = new devil_team_hp_list(); _devil_team_hp_list.fromBinary(reader);devil_team_hp_list.Add(_devil_team_hp_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
// Only lists of at most 65535 entries round-trip whole, because the count is cast to ushort. The
// loop bound uses the cast value, so the header and the written elements stay equal.
ushort devil_team_hp_list_n = (ushort)devil_team_hp_list.Count;
writer.write_short(devil_team_hp_list_n);
for(int devil_team_hp_list_i = 0; devil_team_hp_list_i < devil_team_hp_list_n; ++devil_team_hp_list_i) {devil_team_hp_list _element0 = devil_team_hp_list[devil_team_hp_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
