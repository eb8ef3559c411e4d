/*
 * Carries a list of reward_info entries as a ushort count followed by each entry. fromBinary
 * builds a new list from the shared reader, and toBinary writes the count and then every entry in
 * list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_open_star_stone_hole_d277 : Pt
{
	public List<reward_info> infos = new List<reward_info>();

	public pt_open_star_stone_hole_d277() { Id = 53879; }
	public override Pt createNew() { return new pt_open_star_stone_hole_d277(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort infos_count = reader.Read_ushort();
		infos = new List<reward_info>();
		for (int i = 0; i < infos_count; ++i) { reward_info sv_item = new reward_info(); sv_item.fromBinary(reader); infos.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// A list of 65536 entries would be sent with a count of 0 and no entries, because of this
		// cast.
		ushort infos_count = (ushort)infos.Count;
		writer.write_short(infos_count);
		for (int i = 0; i < infos_count; ++i) infos[i].toBinary(writer);
		return writer.data;
	}
}
