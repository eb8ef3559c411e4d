/*
 * Message 54578 (0xD532) transfers a list of inherit_state records framed by a ushort count. The
 * count and the records are read and written in the same order by the two methods.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_equ_inherit_state_d532 : Pt  {
		 public List<inherit_state> inherit_state = new List<inherit_state>(); 

		public pt_equ_inherit_state_d532() {Id = 54578;}
		public override Pt createNew (){ return new pt_equ_inherit_state_d532(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort inherit_state_n = reader.Read_ushort();
inherit_state = new List<inherit_state>();
// The loop reads exactly as many records as the count says, so any bytes after the last record are
// left unread.
for(int i = 0; i < inherit_state_n; ++i) {inherit_state _inherit_state = new inherit_state(); _inherit_state.fromBinary(reader);inherit_state.Add(_inherit_state);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
ushort inherit_state_n = (ushort)inherit_state.Count;
writer.write_short(inherit_state_n);
for(int inherit_state_i = 0; inherit_state_i < inherit_state_n; ++inherit_state_i) {inherit_state _element0 = inherit_state[inherit_state_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
