/*
 * Holds four unsigned wheel settings followed by a length-prefixed list of id_list entries. The
 * four scalars are read first, so the list count sits right after ten_cost.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_wheel_info_e128 : Pt
{
	public uint pool;		//奖池
	public uint cost_item;		//抽奖道具
	public uint one_cost;		//单次钻石
	public uint ten_cost;		//十次钻石
	public List<id_list> ids = new List<id_list>();		//本次抽中的格子(转盘配置id), 空为只更新信息

	public pt_ret_wheel_info_e128() { Id = 57640; }
	public override Pt createNew() { return new pt_ret_wheel_info_e128(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		pool = reader.Read_uint();
		cost_item = reader.Read_uint();
		one_cost = reader.Read_uint();
		ten_cost = reader.Read_uint();
		// A count of 0 gives an empty ids list and ends the packet.
		ushort ids_len = reader.Read_ushort();
		ids = new List<id_list>();
		for (int i = 0; i < ids_len; i++) { id_list data = new id_list(); data.fromBinary(reader); ids.Add(data); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(pool);
		writer.write_int(cost_item);
		writer.write_int(one_cost);
		writer.write_int(ten_cost);
		// The count and the loop share the truncated value, so the elements written always match
		// the count sent.
		ushort ids_len = (ushort)ids.Count;
		writer.write_short(ids_len);
		for (int i = 0; i < ids_len; i++) { ids[i].toBinary(writer); }
		return writer.data;
	}
}
