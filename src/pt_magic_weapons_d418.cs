/*
 * Carries a level value and a sword_list collection. The layout is the uint magic_weapons_lev, a
 * ushort count, then that many sword_list records, each using the same reader or writer. Decoding
 * replaces the list outright.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_magic_weapons_d418 : Pt
{
	public uint magic_weapons_lev;
	public List<sword_list> sword_list = new List<sword_list>();

	public pt_magic_weapons_d418() { Id = 54296; }
	public override Pt createNew() { return new pt_magic_weapons_d418(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		magic_weapons_lev = reader.Read_uint();
		ushort sword_list_count = reader.Read_ushort();
		sword_list = new List<sword_list>();
		for (int i = 0; i < sword_list_count; ++i) { sword_list sv_item = new sword_list(); sv_item.fromBinary(reader); sword_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(magic_weapons_lev);
		// With 65536 swords the cast gives count 0, and no records follow.
		ushort sword_list_count = (ushort)sword_list.Count;
		writer.write_short(sword_list_count);
		for (int i = 0; i < sword_list_count; ++i) sword_list[i].toBinary(writer);
		return writer.data;
	}
}
