using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Id 53299 is 0xD033, one below pt_store_buy_d034. The body is three uints, then two
/// ushort-counted store_cell_info lists.
/// </summary>
public class pt_store_info_d033 : Pt
{
	public uint store_id;
	public uint auto_fresh_time;
	public uint fresh_times;
	public List<store_cell_info> cell_list = new List<store_cell_info>();
	public List<store_cell_info> show_cell_list = new List<store_cell_info>();

	public pt_store_info_d033() { Id = 53299; }
	public override Pt createNew() { return new pt_store_info_d033(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		store_id = reader.Read_uint();
		auto_fresh_time = reader.Read_uint();
		fresh_times = reader.Read_uint();
		ushort cell_list_count = reader.Read_ushort();
		cell_list = new List<store_cell_info>();
		for (int i = 0; i < cell_list_count; ++i) { store_cell_info sv_item = new store_cell_info(); sv_item.fromBinary(reader); cell_list.Add(sv_item); }
		// The show_cell_list count is read only after every cell_list item, because both lists
		// share one reader position.
		ushort show_cell_list_count = reader.Read_ushort();
		show_cell_list = new List<store_cell_info>();
		for (int i = 0; i < show_cell_list_count; ++i) { store_cell_info sv_item = new store_cell_info(); sv_item.fromBinary(reader); show_cell_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(store_id);
		writer.write_int(auto_fresh_time);
		writer.write_int(fresh_times);
		// Each list must hold at most 65535 entries, since its count is a ushort.
		ushort cell_list_count = (ushort)cell_list.Count;
		writer.write_short(cell_list_count);
		for (int i = 0; i < cell_list_count; ++i) cell_list[i].toBinary(writer);
		ushort show_cell_list_count = (ushort)show_cell_list.Count;
		writer.write_short(show_cell_list_count);
		for (int i = 0; i < show_cell_list_count; ++i) show_cell_list[i].toBinary(writer);
		return writer.data;
	}
}
