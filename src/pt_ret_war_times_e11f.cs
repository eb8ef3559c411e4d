/*
 * Serialises a list of war_info_list entries as a 16-bit count followed by each entry's bytes,
 * with no other fields.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_war_times_e11f : Pt
{
	public List<war_info_list> wars = new List<war_info_list>();

	public pt_ret_war_times_e11f() { Id = 57631; }
	public override Pt createNew() { return new pt_ret_war_times_e11f(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort wars_count = reader.Read_ushort();
		wars = new List<war_info_list>();
		for (int i = 0; i < wars_count; ++i) { war_info_list sv_item = new war_info_list(); sv_item.fromBinary(reader); wars.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// A Count above 65535 is cut by the cast, and the loop writes only that many entries,
		// which keeps the count and the data in step.
		ushort wars_count = (ushort)wars.Count;
		writer.write_short(wars_count);
		for (int i = 0; i < wars_count; ++i) wars[i].toBinary(writer);
		return writer.data;
	}
}
