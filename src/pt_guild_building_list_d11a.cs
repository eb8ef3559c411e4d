/*
 * Reports a contribution value and then a list of guild_building_list records. The layout is the
 * uint guild_contribution, a ushort record count, then the records, each decoding itself from the
 * same reader. toBinary emits the same sequence.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_guild_building_list_d11a : Pt
{
	public uint guild_contribution;
	public List<guild_building_list> guild_building_list = new List<guild_building_list>();

	public pt_guild_building_list_d11a() { Id = 53530; }
	public override Pt createNew() { return new pt_guild_building_list_d11a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		guild_contribution = reader.Read_uint();
		ushort guild_building_list_n = reader.Read_ushort();
		// The list is replaced rather than appended to, so decoding twice into one object keeps
		// only the second payload.
		guild_building_list = new List<guild_building_list>();
		for (int i = 0; i < guild_building_list_n; ++i) { guild_building_list item = new guild_building_list(); item.fromBinary(reader); guild_building_list.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(guild_contribution);
		// A list of 65536 or more wraps in this cast and writes fewer records than it holds.
		ushort guild_building_list_n = (ushort)guild_building_list.Count;
		writer.write_short(guild_building_list_n);
		for (int i = 0; i < guild_building_list_n; ++i) guild_building_list[i].toBinary(writer);
		return writer.data;
	}
}
