/*
 * Message 53510 (0xD106) holds a list of activity_info records, a list of uint rewards and one
 * uint activity_val. Each list is prefixed by a ushort count, and the scalar comes last.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_activity_info_d106 : Pt
{
	public List<activity_info> activity_info = new List<activity_info>();
	public List<uint> activity_rewards = new List<uint>();
	public uint activity_val;

	public pt_activity_info_d106() { Id = 53510; }
	public override Pt createNew() { return new pt_activity_info_d106(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The count bounds the loop. A count of 0 leaves the list empty, and reading moves
		// straight on to the rewards count.
		ushort activity_info_n = reader.Read_ushort();
		activity_info = new List<activity_info>();
		for (int i = 0; i < activity_info_n; ++i) { activity_info item = new activity_info(); item.fromBinary(reader); activity_info.Add(item); }
		ushort activity_rewards_n = reader.Read_ushort();
		activity_rewards = new List<uint>();
		for (int i = 0; i < activity_rewards_n; ++i) activity_rewards.Add(reader.Read_uint());
		activity_val = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast keeps only the low 16 bits, so a list of 65,537 entries is sent as count 1 and
		// only its first entry is written.
		ushort activity_info_n = (ushort)activity_info.Count;
		writer.write_short(activity_info_n);
		for (int i = 0; i < activity_info_n; ++i) activity_info[i].toBinary(writer);
		ushort activity_rewards_n = (ushort)activity_rewards.Count;
		writer.write_short(activity_rewards_n);
		for (int i = 0; i < activity_rewards_n; ++i) writer.write_int(activity_rewards[i]);
		writer.write_int(activity_val);
		return writer.data;
	}
}
