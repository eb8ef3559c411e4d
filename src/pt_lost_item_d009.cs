/*
 * Carries active_id followed by a list of lost_list records. The layout is the uint id, a ushort
 * count, then the records, each decoding itself from the shared reader. The id must come first on
 * both sides, because the count's position depends on it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_lost_item_d009 : Pt
{
	public uint active_id;
	public List<lost_list> lost_item_list = new List<lost_list>();

	public pt_lost_item_d009() { Id = 53257; }
	public override Pt createNew() { return new pt_lost_item_d009(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		active_id = reader.Read_uint();
		ushort lost_item_list_n = reader.Read_ushort();
		lost_item_list = new List<lost_list>();
		for (int i = 0; i < lost_item_list_n; ++i) { lost_list item = new lost_list(); item.fromBinary(reader); lost_item_list.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(active_id);
		// A list of 65536 or more wraps in this cast, so fewer records are sent than are held.
		ushort lost_item_list_n = (ushort)lost_item_list.Count;
		writer.write_short(lost_item_list_n);
		for (int i = 0; i < lost_item_list_n; ++i) lost_item_list[i].toBinary(writer);
		return writer.data;
	}
}
