/*
 * Carries an item id and then a list of uint property values. The layout is the int item_id, a
 * ushort count, then each uint. For example, item 7 with properties 5 and 9 is written as 7, then
 * 2, then 5 and 9.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_item_recoin_d116 : Pt
{
	public int item_id;
	public List<uint> item_prop_list = new List<uint>();

	public pt_item_recoin_d116() { Id = 53526; }
	public override Pt createNew() { return new pt_item_recoin_d116(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		item_id = reader.Read_int();
		ushort item_prop_list_n = reader.Read_ushort();
		item_prop_list = new List<uint>();
		for (int i = 0; i < item_prop_list_n; ++i) item_prop_list.Add(reader.Read_uint());
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(item_id);
		// The cast wraps for 65536 or more properties, and the loop then writes only the wrapped
		// count.
		ushort item_prop_list_n = (ushort)item_prop_list.Count;
		writer.write_short(item_prop_list_n);
		for (int i = 0; i < item_prop_list_n; ++i) writer.write_int(item_prop_list[i]);
		return writer.data;
	}
}
