/*
 * Carries a ranking board: a type, the caller's own rank and a counted list of rows. The nested
 * rank_info reads and writes one row through the packet's shared reader or writer. Rows must
 * therefore be processed one after another, each leaving the stream positioned at the next.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ranklist_d120 : Pt
{
	/// <summary>
	/// One row of a ranking board.
	/// </summary>
	public class rank_info
	{
		public ulong uid;
		public string name;
		public uint prof;
		public uint camp;
		public uint lev;
		public uint value;
		public uint other_id;		//坐骑、随从等的配置id
		public string other_name;

		/// <summary>
		/// Reads the eight fields in declaration order, including two strings. The reader ends
		/// exactly at the start of the next row only if the byte layout matches toBinary.
		/// </summary>
		public void fromBinary(ByteReader reader)
		{
			uid = reader.Read_ulong();
			name = reader.Read_str();
			prof = reader.Read_uint();
			camp = reader.Read_uint();
			lev = reader.Read_uint();
			value = reader.Read_uint();
			other_id = reader.Read_uint();
			other_name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer)
		{
			// uid is written with write_long, matching the Read_ulong call in fromBinary.
			writer.write_long(uid);
			writer.write_str(name);
			writer.write_int(prof);
			writer.write_int(camp);
			writer.write_int(lev);
			writer.write_int(value);
			writer.write_int(other_id);
			writer.write_str(other_name);
		}
	}

	public uint type;		//排行榜类型 (NewRankType)
	public uint my_rank;		//自己的名次, 0 未上榜
	public List<rank_info> ranks = new List<rank_info>();

	public pt_ranklist_d120() { Id = 53536; }
	public override Pt createNew() { return new pt_ranklist_d120(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		my_rank = reader.Read_uint();
		// The row count comes after type and my_rank, and the loop runs exactly that many times.
		// With a count of 0, ranks ends up empty.
		ushort ranks_len = reader.Read_ushort();
		ranks = new List<rank_info>();
		for (int i = 0; i < ranks_len; i++)
		{
			rank_info data = new rank_info();
			data.fromBinary(reader);
			ranks.Add(data);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		writer.write_int(my_rank);
		// Above 65535 rows the cast wraps, so both the sent count and the number of rows written
		// shrink to the low 16 bits.
		ushort ranks_len = (ushort)ranks.Count;
		writer.write_short(ranks_len);
		for (int i = 0; i < ranks_len; i++)
		{
			ranks[i].toBinary(writer);
		}
		return writer.data;
	}
}
