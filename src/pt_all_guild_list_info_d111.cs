/*
 * Message 53521 (0xD111) holds a guild_state byte, then a ushort count and that many
 * guild_info_list records, each decoding itself from the shared reader.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_all_guild_list_info_d111 : Pt
{
	public byte guild_state;
	public List<guild_info_list> guild_info_list = new List<guild_info_list>();

	public pt_all_guild_list_info_d111() { Id = 53521; }
	public override Pt createNew() { return new pt_all_guild_list_info_d111(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		guild_state = reader.Read_byte();
		// Every record reads from the same reader, so a record that consumes too few or too many
		// bytes shifts every record after it.
		ushort guild_info_list_n = reader.Read_ushort();
		guild_info_list = new List<guild_info_list>();
		for (int i = 0; i < guild_info_list_n; ++i) { guild_info_list item = new guild_info_list(); item.fromBinary(reader); guild_info_list.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(guild_state);
		ushort guild_info_list_n = (ushort)guild_info_list.Count;
		writer.write_short(guild_info_list_n);
		for (int i = 0; i < guild_info_list_n; ++i) guild_info_list[i].toBinary(writer);
		return writer.data;
	}
}
