/*
 * Message 53774 (0xD20E) reports an outcome: a winorlose byte, then coin, exp, damage and totalexp
 * as uints. A ushort count and that many item_list entries follow.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_copy_win_d20e : Pt
{
	public byte winorlose;
	public uint coin;
	public uint exp;
	public uint damage;
	public uint totalexp;
	public List<item_list> items = new List<item_list>();

	public pt_copy_win_d20e() { Id = 53774; }
	public override Pt createNew() { return new pt_copy_win_d20e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		winorlose = reader.Read_byte();
		coin = reader.Read_uint();
		exp = reader.Read_uint();
		damage = reader.Read_uint();
		totalexp = reader.Read_uint();
		// Items are the last block, so any bytes after the final item_list entry are left unread.
		ushort items_n = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i < items_n; ++i) { item_list item = new item_list(); item.fromBinary(reader); items.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(winorlose);
		writer.write_int(coin);
		writer.write_int(exp);
		writer.write_int(damage);
		writer.write_int(totalexp);
		// The count written is the truncated ushort, and the loop uses it too, so the count always
		// matches the items written.
		ushort items_n = (ushort)items.Count;
		writer.write_short(items_n);
		for (int i = 0; i < items_n; ++i) items[i].toBinary(writer);
		return writer.data;
	}
}
