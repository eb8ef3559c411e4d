using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_info_lost_item_d126 : Pt
{
	public List<lost_item_info> lost_item_info = new List<lost_item_info>();

	public pt_usr_info_lost_item_d126() { Id = 53542; }
	public override Pt createNew() { return new pt_usr_info_lost_item_d126(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// A zero count leaves an empty list, never null, because the list is recreated before the
		// loop.
		ushort lost_item_info_count = reader.Read_ushort();
		lost_item_info = new List<lost_item_info>();
		for (int i = 0; i < lost_item_info_count; ++i) { lost_item_info sv_item = new lost_item_info(); sv_item.fromBinary(reader); lost_item_info.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Cast once and reused, so the count on the wire and the items written agree.
		ushort lost_item_info_count = (ushort)lost_item_info.Count;
		writer.write_short(lost_item_info_count);
		for (int i = 0; i < lost_item_info_count; ++i) lost_item_info[i].toBinary(writer);
		return writer.data;
	}
}
