/*
 * Carries a list of get_success_list records, encoded as a ushort count and then each record in
 * list order. fromBinary swaps in a new list, so records from an earlier decode are dropped.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_guild_succeed_d115 : Pt
{
	public List<get_success_list> get_success_list = new List<get_success_list>();

	public pt_guild_succeed_d115() { Id = 53525; }
	public override Pt createNew() { return new pt_guild_succeed_d115(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort get_success_list_n = reader.Read_ushort();
		get_success_list = new List<get_success_list>();
		for (int i = 0; i < get_success_list_n; ++i) { get_success_list item = new get_success_list(); item.fromBinary(reader); get_success_list.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// A list of 65536 records would be sent with count 0 and no records.
		ushort get_success_list_n = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_n);
		for (int i = 0; i < get_success_list_n; ++i) get_success_list[i].toBinary(writer);
		return writer.data;
	}
}
