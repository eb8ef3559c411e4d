/*
 * Carries a list of recycle_list entries as a ushort count followed by each entry. Each entry
 * reads or writes its fields through the shared reader or writer, so entries are processed
 * strictly in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_item_recycle_d104 : Pt
{
	public List<recycle_list> recycle_list = new List<recycle_list>();

	public pt_req_item_recycle_d104() { Id = 53508; }
	public override Pt createNew() { return new pt_req_item_recycle_d104(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort recycle_list_count = reader.Read_ushort();
		// A new list replaces the old one, so entries from an earlier decode are discarded.
		recycle_list = new List<recycle_list>();
		for (int i = 0; i < recycle_list_count; ++i) { recycle_list sv_item = new recycle_list(); sv_item.fromBinary(reader); recycle_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Counts above 65535 wrap here, shrinking both the written count and the number of entries
		// sent.
		ushort recycle_list_count = (ushort)recycle_list.Count;
		writer.write_short(recycle_list_count);
		for (int i = 0; i < recycle_list_count; ++i) recycle_list[i].toBinary(writer);
		return writer.data;
	}
}
