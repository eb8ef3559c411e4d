/*
 * Serialises a list of drop_des entries as a 16-bit count followed by each entry, with nothing
 * before or after it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_scene_drop_c011 : Pt
{
	public List<drop_des> drops = new List<drop_des>();

	public pt_scene_drop_c011() { Id = 49169; }
	public override Pt createNew() { return new pt_scene_drop_c011(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort drops_count = reader.Read_ushort();
		drops = new List<drop_des>();
		for (int i = 0; i < drops_count; ++i) { drop_des sv_item = new drop_des(); sv_item.fromBinary(reader); drops.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The truncated count drives the loop, so the count and the entries written always agree.
		ushort drops_count = (ushort)drops.Count;
		writer.write_short(drops_count);
		for (int i = 0; i < drops_count; ++i) drops[i].toBinary(writer);
		return writer.data;
	}
}
