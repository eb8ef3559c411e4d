/*
 * Carries two uints, id and times, followed by a counted list of item_list entries. fromBinary
 * reads the fixed fields, then the ushort count and that many entries. toBinary writes them in the
 * same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_fast_copy_e127 : Pt
{
	public uint id;
	public uint times;
	public List<item_list> items = new List<item_list>();

	public pt_ret_fast_copy_e127() { Id = 57639; }
	public override Pt createNew() { return new pt_ret_fast_copy_e127(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		times = reader.Read_uint();
		// The count follows the two fixed uints, and the loop reads exactly that many entries. A
		// count of 0 leaves items empty.
		ushort items_count = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i < items_count; ++i) { item_list sv_item = new item_list(); sv_item.fromBinary(reader); items.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_int(times);
		// More than 65535 items wrap in this cast, so only the low 16 bits' worth are sent.
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for (int i = 0; i < items_count; ++i) items[i].toBinary(writer);
		return writer.data;
	}
}
