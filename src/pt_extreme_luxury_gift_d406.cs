/*
 * Message 54278 with no scalar fields, only two lists: extreme_luxury_gift_info entries, then
 * extreme_ranklist entries. Each list is sent as a ushort count followed by its entries, and
 * fromBinary decodes them in the same order. Both fields share their names with their element
 * types.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_extreme_luxury_gift_d406 : Pt {
	public List<extreme_luxury_gift_info> extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
	public List<extreme_ranklist> extreme_ranklist = new List<extreme_ranklist>();
	public pt_extreme_luxury_gift_d406() {
		Id = 54278;
	}

	public override Pt createNew() {
		return new pt_extreme_luxury_gift_d406();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// Two counts appear on the wire, each right before its own entries; for example, 1 gift
		// entry and 2 rank entries give prefix 1, one entry, prefix 2, then two entries.
		ushort extreme_luxury_gift_info_len = reader.Read_ushort();
		extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
		for(int extreme_luxury_gift_info_i = 0; extreme_luxury_gift_info_i < extreme_luxury_gift_info_len; extreme_luxury_gift_info_i++) {
			// Here the name is in a type position, so it means the element type; on the Add line
			// below it means the list field.
			extreme_luxury_gift_info extreme_luxury_gift_info_extreme_luxury_gift_info = new extreme_luxury_gift_info();
			extreme_luxury_gift_info_extreme_luxury_gift_info.fromBinary(reader);
			extreme_luxury_gift_info.Add(extreme_luxury_gift_info_extreme_luxury_gift_info);
		}
		ushort extreme_ranklist_len = reader.Read_ushort();
		extreme_ranklist = new List<extreme_ranklist>();
		for(int extreme_ranklist_i = 0; extreme_ranklist_i < extreme_ranklist_len; extreme_ranklist_i++) {
			extreme_ranklist extreme_ranklist_extreme_ranklist = new extreme_ranklist();
			extreme_ranklist_extreme_ranklist.fromBinary(reader);
			extreme_ranklist.Add(extreme_ranklist_extreme_ranklist);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort extreme_luxury_gift_info_len = (ushort)extreme_luxury_gift_info.Count;
		writer.write_short(extreme_luxury_gift_info_len);
		for(int extreme_luxury_gift_info_i = 0; extreme_luxury_gift_info_i < extreme_luxury_gift_info_len; extreme_luxury_gift_info_i++) {
			extreme_luxury_gift_info extreme_luxury_gift_info_extreme_luxury_gift_info = extreme_luxury_gift_info[extreme_luxury_gift_info_i];
			extreme_luxury_gift_info_extreme_luxury_gift_info.toBinary(writer);
		}
		// The second count is written only after every gift entry, which is where fromBinary looks
		// for it.
		ushort extreme_ranklist_len = (ushort)extreme_ranklist.Count;
		writer.write_short(extreme_ranklist_len);
		for(int extreme_ranklist_i = 0; extreme_ranklist_i < extreme_ranklist_len; extreme_ranklist_i++) {
			extreme_ranklist extreme_ranklist_extreme_ranklist = extreme_ranklist[extreme_ranklist_i];
			extreme_ranklist_extreme_ranklist.toBinary(writer);
		}
		return writer.data;
	}
}
