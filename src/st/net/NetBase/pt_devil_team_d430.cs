/*
 * Encodes and decodes message id 54320, which is 0xD430 and matches the class suffix. The payload
 * is a uint team_id, then a ulong team_leader, then a list framed by a ushort count. Each element
 * reads or writes itself on the same reader or writer, so fromBinary and toBinary must keep the
 * same field order.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_devil_team_d430 : Pt  {
		 public uint team_id; 
		 public ulong team_leader; 
		 public List<devil_team_des> devil_team = new List<devil_team_des>(); 

		public pt_devil_team_d430() {Id = 54320;}
		public override Pt createNew (){ return new pt_devil_team_d430(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
team_id  = reader.Read_uint();
team_leader  = reader.Read_ulong();
ushort devil_team_n = reader.Read_ushort();
// The list is replaced rather than appended to, so decoding the same instance twice keeps only the
// second payload.
devil_team = new List<devil_team_des>();
for(int i = 0; i < devil_team_n; ++i) {devil_team_des _devil_team = new devil_team_des(); _devil_team.fromBinary(reader);devil_team.Add(_devil_team);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
			writer.write_int(team_id); 
			writer.write_long(team_leader); 
// The cast keeps only the low 16 bits of Count, and the loop bound uses the cast value, so the
// written count always equals the number of elements written.
ushort devil_team_n = (ushort)devil_team.Count;
writer.write_short(devil_team_n);
for(int devil_team_i = 0; devil_team_i < devil_team_n; ++devil_team_i) {devil_team_des _element0 = devil_team[devil_team_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
