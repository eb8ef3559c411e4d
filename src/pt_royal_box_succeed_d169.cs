/*
 * Encodes royal_box_id followed by a length-prefixed list of item_list entries, with the scalar
 * first.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_royal_box_succeed_d169 : Pt
{
	public uint royal_box_id;
	/// <summary>
	/// Named like its element type; in new item_list(), the name binds to the type, not to this
	/// field.
	/// </summary>
	public List<item_list> item_list = new List<item_list>();

	public pt_royal_box_succeed_d169() { Id = 53609; }
	public override Pt createNew() { return new pt_royal_box_succeed_d169(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		royal_box_id = reader.Read_uint();
		ushort item_list_count = reader.Read_ushort();
		item_list = new List<item_list>();
		for (int i = 0; i < item_list_count; ++i) { item_list sv_item = new item_list(); sv_item.fromBinary(reader); item_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(royal_box_id);
		// An empty list still sends royal_box_id and a count of 0.
		ushort item_list_count = (ushort)item_list.Count;
		writer.write_short(item_list_count);
		for (int i = 0; i < item_list_count; ++i) item_list[i].toBinary(writer);
		return writer.data;
	}
}
