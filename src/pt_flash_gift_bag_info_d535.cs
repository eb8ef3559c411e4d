/*
 * Message 54581 whose whole body is a list of flash_gift_bag_list entries: a ushort count followed
 * by each entry, decoded in the same order by fromBinary.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_flash_gift_bag_info_d535 : Pt {
	/// <summary>
	/// The field and its element type share a name; in type positions the name means the type, and
	/// elsewhere it means this list.
	/// </summary>
	public List<flash_gift_bag_list> flash_gift_bag_list = new List<flash_gift_bag_list>();
	public pt_flash_gift_bag_info_d535() {
		Id = 54581;
	}

	public override Pt createNew() {
		return new pt_flash_gift_bag_info_d535();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The count is the first thing in the buffer, since the message has no other fields.
		ushort flash_gift_bag_list_len = reader.Read_ushort();
		flash_gift_bag_list = new List<flash_gift_bag_list>();
		for(int flash_gift_bag_list_i = 0; flash_gift_bag_list_i < flash_gift_bag_list_len; flash_gift_bag_list_i++) {
			flash_gift_bag_list flash_gift_bag_list_flash_gift_bag_list = new flash_gift_bag_list();
			flash_gift_bag_list_flash_gift_bag_list.fromBinary(reader);
			flash_gift_bag_list.Add(flash_gift_bag_list_flash_gift_bag_list);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort flash_gift_bag_list_len = (ushort)flash_gift_bag_list.Count;
		writer.write_short(flash_gift_bag_list_len);
		for(int flash_gift_bag_list_i = 0; flash_gift_bag_list_i < flash_gift_bag_list_len; flash_gift_bag_list_i++) {
			flash_gift_bag_list flash_gift_bag_list_flash_gift_bag_list = flash_gift_bag_list[flash_gift_bag_list_i];
			flash_gift_bag_list_flash_gift_bag_list.toBinary(writer);
		}
		return writer.data;
	}
}
