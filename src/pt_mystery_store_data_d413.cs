/*
 * Carries a finish time followed by a counted list of mystery_store_item_list entries. fromBinary
 * reads the uint and then a ushort count and that many entries. toBinary writes the same fields in
 * the same order, so the two methods stay symmetric.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_mystery_store_data_d413 : Pt
{
	public uint mystery_store_finish_time;
	public List<mystery_store_item_list> mystery_store_item_list = new List<mystery_store_item_list>();

	public pt_mystery_store_data_d413() { Id = 54291; }
	public override Pt createNew() { return new pt_mystery_store_data_d413(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The finish time comes before the count, so reading the count first would shift every
		// later byte onto the wrong field.
		mystery_store_finish_time = reader.Read_uint();
		ushort mystery_store_item_list_count = reader.Read_ushort();
		mystery_store_item_list = new List<mystery_store_item_list>();
		for (int i = 0; i < mystery_store_item_list_count; ++i) { mystery_store_item_list sv_item = new mystery_store_item_list(); sv_item.fromBinary(reader); mystery_store_item_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(mystery_store_finish_time);
		// Above 65535 entries the cast wraps, so the count written and the number of entries
		// written both shrink to the low 16 bits.
		ushort mystery_store_item_list_count = (ushort)mystery_store_item_list.Count;
		writer.write_short(mystery_store_item_list_count);
		for (int i = 0; i < mystery_store_item_list_count; ++i) mystery_store_item_list[i].toBinary(writer);
		return writer.data;
	}
}
