/*
 * Message 53885 with two counters and a list of item_list entries. fromBinary and toBinary mirror
 * each other, and the list is sent as a ushort count followed by each entry in order.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_escort_reward_d27d : Pt {
	public uint succ_num;
	public uint destroy_num;
	public List<item_list> items = new List<item_list>();
	public pt_escort_reward_d27d() {
		Id = 53885;
	}

	public override Pt createNew() {
		return new pt_escort_reward_d27d();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		succ_num = reader.Read_uint();
		destroy_num = reader.Read_uint();
		// The count prefix comes after both counters, so the list length is known before its
		// entries are read.
		ushort items_len = reader.Read_ushort();
		// Replaces any earlier list, so a reused instance holds only the decoded entries.
		items = new List<item_list>();
		for(int items_i = 0; items_i < items_len; items_i++) {
			item_list item_list_items = new item_list();
			item_list_items.fromBinary(reader);
			items.Add(item_list_items);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(succ_num);
		writer.write_int(destroy_num);
		ushort items_len = (ushort)items.Count;
		writer.write_short(items_len);
		for(int items_i = 0; items_i < items_len; items_i++) {
			item_list item_list_items = items[items_i];
			item_list_items.toBinary(writer);
		}
		return writer.data;
	}
}
