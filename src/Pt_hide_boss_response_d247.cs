/*
 * Two signed ints, sort then boss_id, make up the whole payload of this packet. They are read and
 * written in that order.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 刷新转发
/// </summary>
public class pt_hide_boss_response_d247:Pt
{

	public int sort;
	public int boss_id;

	
	public pt_hide_boss_response_d247()
	{
		// 53831 is 0xD247, the class name suffix.
		Id = 53831;
	}

	public override Pt createNew()
	{
		return new pt_hide_boss_response_d247();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_int();
		boss_id = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		writer.write_int(boss_id);
		return writer.data;
	}
}
