/*
 * Carries guild_copy_trophy_list records, prefixed by their ushort count. Decoding discards any
 * old list and rebuilds it in the order the records arrive, and encoding mirrors that order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_guild_copy_trophy_d11d : Pt
{
	public List<guild_copy_trophy_list> guild_copy_trophy_list = new List<guild_copy_trophy_list>();

	public pt_guild_copy_trophy_d11d() { Id = 53533; }
	public override Pt createNew() { return new pt_guild_copy_trophy_d11d(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_copy_trophy_list_n = reader.Read_ushort();
		guild_copy_trophy_list = new List<guild_copy_trophy_list>();
		for (int i = 0; i < guild_copy_trophy_list_n; ++i) { guild_copy_trophy_list item = new guild_copy_trophy_list(); item.fromBinary(reader); guild_copy_trophy_list.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count is truncated to ushort, so 65537 entries would be written as count 1 with just
		// the first record.
		ushort guild_copy_trophy_list_n = (ushort)guild_copy_trophy_list.Count;
		writer.write_short(guild_copy_trophy_list_n);
		for (int i = 0; i < guild_copy_trophy_list_n; ++i) guild_copy_trophy_list[i].toBinary(writer);
		return writer.data;
	}
}
