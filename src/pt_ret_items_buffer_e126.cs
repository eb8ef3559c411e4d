/*
 * Serialises one list of item_list entries as a 16-bit count followed by each element's own
 * encoding, read back to back from the shared reader.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_items_buffer_e126 : Pt
{
	public List<item_list> items = new List<item_list>();		//转盘背包里的物品

	public pt_ret_items_buffer_e126() { Id = 57638; }
	public override Pt createNew() { return new pt_ret_items_buffer_e126(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort items_len = reader.Read_ushort();
		// A new list replaces the one from the initializer or from an earlier decode, so decoding
		// twice never appends.
		items = new List<item_list>();
		for (int i = 0; i < items_len; i++) { item_list data = new item_list(); data.fromBinary(reader); items.Add(data); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort items_len = (ushort)items.Count;
		writer.write_short(items_len);
		for (int i = 0; i < items_len; i++) { items[i].toBinary(writer); }
		return writer.data;
	}
}
