/*
 * Encodes three separate lists in a fixed order, scene_ply, scene_monster and scene_entourage,
 * each with its own 16-bit count right before its elements. The monster count is found only after
 * every player entry has been read, so a layout change in one element type shifts every list after
 * it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_scene_add_c002 : Pt
{
	public List<scene_ply> plys = new List<scene_ply>();
	public List<scene_monster> monsters = new List<scene_monster>();
	public List<scene_entourage> entourages = new List<scene_entourage>();

	public pt_scene_add_c002() { Id = 49154; }
	public override Pt createNew() { return new pt_scene_add_c002(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Example: 2 players, no monsters and 1 entourage are read as count 2, two players, count
		// 0, count 1, one entourage.
		ushort plys_count = reader.Read_ushort();
		plys = new List<scene_ply>();
		for (int i = 0; i < plys_count; ++i) { scene_ply sv_item = new scene_ply(); sv_item.fromBinary(reader); plys.Add(sv_item); }
		ushort monsters_count = reader.Read_ushort();
		monsters = new List<scene_monster>();
		for (int i = 0; i < monsters_count; ++i) { scene_monster sv_item = new scene_monster(); sv_item.fromBinary(reader); monsters.Add(sv_item); }
		ushort entourages_count = reader.Read_ushort();
		entourages = new List<scene_entourage>();
		for (int i = 0; i < entourages_count; ++i) { scene_entourage sv_item = new scene_entourage(); sv_item.fromBinary(reader); entourages.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Each list is written with the same count-then-elements step, in the order fromBinary
		// expects.
		ushort plys_count = (ushort)plys.Count;
		writer.write_short(plys_count);
		for (int i = 0; i < plys_count; ++i) plys[i].toBinary(writer);
		ushort monsters_count = (ushort)monsters.Count;
		writer.write_short(monsters_count);
		for (int i = 0; i < monsters_count; ++i) monsters[i].toBinary(writer);
		ushort entourages_count = (ushort)entourages.Count;
		writer.write_short(entourages_count);
		for (int i = 0; i < entourages_count; ++i) entourages[i].toBinary(writer);
		return writer.data;
	}
}
