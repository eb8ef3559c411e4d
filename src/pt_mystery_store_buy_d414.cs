/*
 * Holds a list of mystery_store_item_list entries. On the wire the list is a ushort count followed
 * by each entry's own encoding. fromBinary and toBinary share this layout, and each entry reads or
 * writes its fields through the packet's reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_mystery_store_buy_d414 : Pt
{
	public List<mystery_store_item_list> buy_item_info = new List<mystery_store_item_list>();

	public pt_mystery_store_buy_d414() { Id = 54292; }
	public override Pt createNew() { return new pt_mystery_store_buy_d414(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort buy_item_info_count = reader.Read_ushort();
		// A new list replaces any earlier contents, so decoding the same object twice does not
		// append duplicates.
		buy_item_info = new List<mystery_store_item_list>();
		for (int i = 0; i < buy_item_info_count; ++i) { mystery_store_item_list sv_item = new mystery_store_item_list(); sv_item.fromBinary(reader); buy_item_info.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast keeps only the low 16 bits. For example, 65537 entries would send a count of 1,
		// and the loop would then write only one entry.
		ushort buy_item_info_count = (ushort)buy_item_info.Count;
		writer.write_short(buy_item_info_count);
		for (int i = 0; i < buy_item_info_count; ++i) buy_item_info[i].toBinary(writer);
		return writer.data;
	}
}
