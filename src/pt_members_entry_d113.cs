/*
 * Carries a list of guild_member_list records, encoded as a ushort count and then the records in
 * list order. fromBinary drops any old list before filling the new one, so the object ends up
 * holding exactly the members in the latest payload.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_members_entry_d113 : Pt
{
	public List<guild_member_list> guild_members_entry_list = new List<guild_member_list>();

	public pt_members_entry_d113() { Id = 53523; }
	public override Pt createNew() { return new pt_members_entry_d113(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_members_entry_list_count = reader.Read_ushort();
		guild_members_entry_list = new List<guild_member_list>();
		for (int i = 0; i < guild_members_entry_list_count; ++i) { guild_member_list sv_item = new guild_member_list(); sv_item.fromBinary(reader); guild_members_entry_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// A list of 65536 entries wraps to count 0 here, and no members are written.
		ushort guild_members_entry_list_count = (ushort)guild_members_entry_list.Count;
		writer.write_short(guild_members_entry_list_count);
		for (int i = 0; i < guild_members_entry_list_count; ++i) guild_members_entry_list[i].toBinary(writer);
		return writer.data;
	}
}
