/*
 * Message 53610 (0xD16A) carries entourage_star_rewards_list, a list of entourage_star_rewards
 * records. The list is framed by a ushort count and followed by each record's own encoding, and
 * fromBinary reads back exactly as many records as that count states.
 */
using System.Collections.Generic;
using st.net;
using UnityEngine;
using LitJson;

namespace st.net.NetBase {
	public class pt_entourage_star_rewards_d16a : Pt  {
		 public List<entourage_star_rewards> entourage_star_rewards_list = new List<entourage_star_rewards>(); 

		public pt_entourage_star_rewards_d16a() {Id = 53610;}
		public override Pt createNew (){ return new pt_entourage_star_rewards_d16a(); }

		public override void fromBinary(byte[] binary) {
reader = new ByteReader(binary);
ushort entourage_star_rewards_list_n = reader.Read_ushort();
entourage_star_rewards_list = new List<entourage_star_rewards>();
for(int i = 0; i < entourage_star_rewards_list_n; ++i) {entourage_star_rewards _entourage_star_rewards_list = new entourage_star_rewards(); _entourage_star_rewards_list.fromBinary(reader);entourage_star_rewards_list.Add(_entourage_star_rewards_list);}
		}

		public override byte[] toBinary() {
			writer = new ByteWriter();
// The count written is the cast value, and the loop below runs to that same value. A list of 65536
// entries therefore writes a count of 0 and no entries.
ushort entourage_star_rewards_list_n = (ushort)entourage_star_rewards_list.Count;
writer.write_short(entourage_star_rewards_list_n);
for(int entourage_star_rewards_list_i = 0; entourage_star_rewards_list_i < entourage_star_rewards_list_n; ++entourage_star_rewards_list_i) {entourage_star_rewards _element0 = entourage_star_rewards_list[entourage_star_rewards_list_i]; _element0.toBinary(writer);}
			return writer.data;
		}
	}
}
