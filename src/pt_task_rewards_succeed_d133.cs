using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Id 53555 is 0xD133. The body is a ushort count, then that many get_success_list items.
/// </summary>
public class pt_task_rewards_succeed_d133 : Pt
{
	public List<get_success_list> get_success_list = new List<get_success_list>();

	public pt_task_rewards_succeed_d133() { Id = 53555; }
	public override Pt createNew() { return new pt_task_rewards_succeed_d133(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort get_success_list_count = reader.Read_ushort();
		get_success_list = new List<get_success_list>();
		for (int i = 0; i < get_success_list_count; ++i) { get_success_list sv_item = new get_success_list(); sv_item.fromBinary(reader); get_success_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// At most 65535 items fit in the ushort count, and an empty list sends a zero count.
		ushort get_success_list_count = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_count);
		for (int i = 0; i < get_success_list_count; ++i) get_success_list[i].toBinary(writer);
		return writer.data;
	}
}
