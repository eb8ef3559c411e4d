/*
 * Six unsigned values make up the invest info packet. They are read and written in the same fixed
 * order: sort, state, class_or_week, loginday, getnum, vip_investday.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 次数和 是否领取
/// </summary>
public class pt_invest_info_d518:Pt
{

	public uint sort;
	public uint state;
	public uint class_or_week;
	public uint loginday;
	public uint getnum;
	public uint vip_investday;

	
	public pt_invest_info_d518()
	{
		Id = 54552;
	}

	public override Pt createNew()
	{
		return new pt_invest_info_d518();
	}
	
	public override void fromBinary(byte[] binary)
	{
		// Each Read_uint consumes the next value, so reordering these assignments would silently
		// swap values between fields.
		reader = new ByteReader(binary);
		sort = (uint)reader.Read_uint();
		state = (uint)reader.Read_uint();
		class_or_week = (uint)reader.Read_uint();
		loginday = (uint)reader.Read_uint();
		getnum = (uint)reader.Read_uint();
		vip_investday = (uint)reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		writer.write_int(state);
		writer.write_int(class_or_week);
		writer.write_int(loginday);
		writer.write_int(getnum);
		writer.write_int(vip_investday);
		return writer.data;
	}
}
