/*
 * Carries the happy-buy info packet: five unsigned scalars, then two counted lists of nested
 * records. fromBinary and toBinary walk the fields in the same order, so any new field must sit at
 * the same place in both methods.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 开服欢乐夺宝
/// </summary>
public class pt_happy_buy_info_d537:Pt
{

	public uint state;
	public uint countdown;
	public uint price;
	public uint luck;
	public uint can_buy;

	public List<item_list> items = new List<item_list>();
	public List<luck_winner> luck_winner = new List<luck_winner>();

	
	public pt_happy_buy_info_d537()
	{
		// 54583 is 0xD537, the same hex digits as the class name suffix.
		Id = 54583;
	}

	public override Pt createNew()
	{
		return new pt_happy_buy_info_d537();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		state = (uint)reader.Read_uint();
		countdown = (uint)reader.Read_uint();
		price = (uint)reader.Read_uint();
		luck = (uint)reader.Read_uint();
		can_buy = (uint)reader.Read_uint();
		// Each list is a ushort count followed by that many records. Each record reads itself from
		// the same reader and advances it, so the winner count is read only after every item has
		// been consumed.
		ushort itemsCount = reader.Read_ushort();
		items = new List<item_list>();
		for(int i = 0;i < itemsCount; i++)
		{
			item_list item = new item_list();
			item.fromBinary(reader);
			items.Add(item);
		}
		ushort luck_winnerCount = reader.Read_ushort();
		luck_winner = new List<luck_winner>();
		for(int i = 0;i < luck_winnerCount; i++)
		{
			luck_winner winner = new luck_winner();
			winner.fromBinary(reader);
			luck_winner.Add(winner);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(state);
		writer.write_int(countdown);
		writer.write_int(price);
		writer.write_int(luck);
		writer.write_int(can_buy);
		// Because of the ushort cast, the list must hold at most 65535 entries for the written
		// count to match.
		ushort itemsCount = (ushort)items.Count;
		writer.write_short(itemsCount);
		for(int i = 0;i < itemsCount; i++)
		{
			item_list tmpitems = items[i];
			tmpitems.toBinary(writer);
		}
		ushort luck_winnerCount = (ushort)luck_winner.Count;
		writer.write_short(luck_winnerCount);
		for(int i = 0;i < luck_winnerCount; i++)
		{
			luck_winner tmpluck_winner = luck_winner[i];
			tmpluck_winner.toBinary(writer);
		}
		return writer.data;
	}
}
