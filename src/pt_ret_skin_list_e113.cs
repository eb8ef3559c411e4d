/*
 * Uses the same count-then-elements framing of r_skin entries as the skin list in
 * pt_ret_ride_info_e111, with nothing before or after it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_skin_list_e113 : Pt
{
	public List<r_skin> skin = new List<r_skin>();	//坐骑皮肤列表

	public pt_ret_skin_list_e113() { Id = 57619; }
	public override Pt createNew() { return new pt_ret_skin_list_e113(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort skin_count = reader.Read_ushort();
		skin = new List<r_skin>();
		for (int i = 0; i < skin_count; ++i) { r_skin sv_item = new r_skin(); sv_item.fromBinary(reader); skin.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The loop runs over the truncated count, so the count on the wire matches the number of
		// elements written.
		ushort skin_count = (ushort)skin.Count;
		writer.write_short(skin_count);
		for (int i = 0; i < skin_count; ++i) skin[i].toBinary(writer);
		return writer.data;
	}
}
