using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Id 49153 is 0xC001. The layout is oid, dir, obj_sort, is_path_move, then a ushort-counted point3
/// list.
/// </summary>
public class pt_scene_move_c001 : Pt
{
	public ulong oid;
	public int dir;
	public byte obj_sort;
	public byte is_path_move;
	public List<point3> point_list = new List<point3>();

	public pt_scene_move_c001() { Id = 49153; }
	public override Pt createNew() { return new pt_scene_move_c001(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		oid = reader.Read_ulong();
		dir = reader.Read_int();
		obj_sort = reader.Read_byte();
		is_path_move = reader.Read_byte();
		ushort point_list_count = reader.Read_ushort();
		// The list is replaced on every decode, so a zero count leaves it empty, not null.
		point_list = new List<point3>();
		for (int i = 0; i < point_list_count; ++i) { point3 sv_item = new point3(); sv_item.fromBinary(reader); point_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(oid);
		writer.write_int(dir);
		writer.write_byte(obj_sort);
		writer.write_byte(is_path_move);
		// point_list must hold at most 65535 entries to fit the ushort count.
		ushort point_list_count = (ushort)point_list.Count;
		writer.write_short(point_list_count);
		for (int i = 0; i < point_list_count; ++i) point_list[i].toBinary(writer);
		return writer.data;
	}
}
