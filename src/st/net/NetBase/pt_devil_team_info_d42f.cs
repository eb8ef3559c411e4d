/*
 * Serializes message 54319 (0xD42F): one byte of devil_match_state, then a ushort-counted list of
 * nested records. No per-field lengths or tags are written, so the matching field order in
 * fromBinary and toBinary is the only framing.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_devil_team_info_d42f : Pt  {
		 public byte devil_match_state; 
		 public List<devil_team_list> devil_team_list = new List<devil_team_list>(); 

		public pt_devil_team_info_d42f() {Id = 54319;}
		public override Pt createNew (){ return new pt_devil_team_info_d42f(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
devil_match_state  = reader.Read_byte();
ushort devil_team_list_n = reader.Read_ushort();
devil_team_list = new List<devil_team_list>();
// Each element's fromBinary consumes its own bytes from the shared reader. The next element
// therefore starts exactly where the previous one stopped.
for(int i = 0; i < devil_team_list_n; ++i) {devil_team_list _devil_team_list = new devil_team_list(); _devil_team_list.fromBinary(reader);devil_team_list.Add(_devil_team_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_byte(devil_match_state); 
ushort devil_team_list_n = (ushort)devil_team_list.Count;
writer.write_short(devil_team_list_n);
for(int devil_team_list_i = 0; devil_team_list_i < devil_team_list_n; ++devil_team_list_i) {devil_team_list _element0 = devil_team_list[devil_team_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
