/*
 * Encodes a list of scene_branching_info entries followed by cur_branching_id, which is read only
 * after every entry has used up its bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_scene_branching_info_d145 : Pt
{
	public List<scene_branching_info> infos = new List<scene_branching_info>();
	public uint cur_branching_id;  //主角所在的分线

	public pt_scene_branching_info_d145() { Id = 53573; }
	public override Pt createNew() { return new pt_scene_branching_info_d145(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort infos_count = reader.Read_ushort();
		infos = new List<scene_branching_info>();
		for (int i = 0; i < infos_count; ++i) { scene_branching_info sv_item = new scene_branching_info(); sv_item.fromBinary(reader); infos.Add(sv_item); }
		cur_branching_id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort infos_count = (ushort)infos.Count;
		// Example: three branches give a count of 3, the three entries, then cur_branching_id; an
		// empty list gives a count of 0 and then the id.
		writer.write_short(infos_count);
		for (int i = 0; i < infos_count; ++i) infos[i].toBinary(writer);
		writer.write_int(cur_branching_id);
		return writer.data;
	}
}
