/*
 * Message 53544 (0xD128) describes draw chests: two switch bytes, then a ushort count of draw_info
 * entries. Each draw_info reads its scalars in a fixed order, then two ushort-counted id_list
 * lists through ReadIds. Its toBinary mirrors this with WriteIds. All entries share the message's
 * reader or writer, so each must consume exactly the bytes it was written with.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_draw_times_d128 : Pt
{
	/// <summary>
	/// One chest: its cost, free draw cooldown and the draws left.
	/// </summary>
	public class draw_info
	{
		public uint id;
		public uint type;		//RandomChestType
		public uint need_item;		//消耗的道具
		public uint need_num;		//单次消耗
		public uint ten_need_num;		//十次消耗
		public uint free_time;		//免费倒计时(秒), 0 可免费
		public byte has_free;		//有免费次数
		public byte half_price;		//十连可半价
		public uint one_times;		//剩余单次次数
		public uint ten_times;		//剩余十连次数
		public List<id_list> expensive = new List<id_list>();		//珍稀奖励
		public List<id_list> ten_box = new List<id_list>();		//十连的宝箱

		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			type = reader.Read_uint();
			need_item = reader.Read_uint();
			need_num = reader.Read_uint();
			ten_need_num = reader.Read_uint();
			free_time = reader.Read_uint();
			has_free = reader.Read_byte();
			half_price = reader.Read_byte();
			one_times = reader.Read_uint();
			ten_times = reader.Read_uint();
			// expensive is read before ten_box, matching the WriteIds calls in toBinary. Swapping
			// either pair would hand one list's entries to the other.
			expensive = ReadIds(reader);
			ten_box = ReadIds(reader);
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_int(type);
			writer.write_int(need_item);
			writer.write_int(need_num);
			writer.write_int(ten_need_num);
			writer.write_int(free_time);
			writer.write_byte(has_free);
			writer.write_byte(half_price);
			writer.write_int(one_times);
			writer.write_int(ten_times);
			WriteIds(writer, expensive);
			WriteIds(writer, ten_box);
		}

		/// <summary>
		/// Reads a ushort count, then that many id_list entries. A count of 0 returns a new empty
		/// list, never null.
		/// </summary>
		static List<id_list> ReadIds(ByteReader reader)
		{
			ushort len = reader.Read_ushort();
			List<id_list> list = new List<id_list>();
			for (int i = 0; i < len; i++) { id_list data = new id_list(); data.fromBinary(reader); list.Add(data); }
			return list;
		}

		static void WriteIds(ByteWriter writer, List<id_list> list)
		{
			// Counts over 65,535 are cut to their low 16 bits. Only that many entries are written,
			// so the count and data stay consistent.
			ushort len = (ushort)list.Count;
			writer.write_short(len);
			for (int i = 0; i < len; i++) { list[i].toBinary(writer); }
		}
	}

	/// <summary>
	/// This half_price is the message-wide switch; each draw_info also carries its own half_price
	/// byte.
	/// </summary>
	public byte half_price;		//VIP十连半价开关
	public byte switch_limit;		//次数限制开关 (SwitchLimit)
	public List<draw_info> draws = new List<draw_info>();

	public pt_draw_times_d128() { Id = 53544; }
	public override Pt createNew() { return new pt_draw_times_d128(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		half_price = reader.Read_byte();
		switch_limit = reader.Read_byte();
		ushort draws_len = reader.Read_ushort();
		draws = new List<draw_info>();
		for (int i = 0; i < draws_len; i++) { draw_info data = new draw_info(); data.fromBinary(reader); draws.Add(data); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(half_price);
		writer.write_byte(switch_limit);
		ushort draws_len = (ushort)draws.Count;
		writer.write_short(draws_len);
		for (int i = 0; i < draws_len; i++) { draws[i].toBinary(writer); }
		return writer.data;
	}
}
