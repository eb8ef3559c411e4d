/*
 * Packet with message Id 54553: two uint fields followed by a list of finish_list entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_open_svr_recharge_act_d519:st.net.NetBase.Pt
{
	public uint end_time;		//活动结束时间
	public uint recharge_num;		//当前累计充值钻石
	public List<finish_list> finish=new List<finish_list>();		//充值奖励信息列表
	public pt_open_svr_recharge_act_d519()
	{
		Id = 54553;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_open_svr_recharge_act_d519();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		end_time = reader.Read_uint();
		recharge_num = reader.Read_uint();
		// The ushort count gives how many finish_list entries follow; each entry reads its own
		// bytes from the same reader, so the next one starts where the previous one ended.
		var len0 = reader.Read_ushort();
		// A new list replaces any earlier contents, and a count of 0 leaves it empty.
		finish = new List<finish_list>();
		for( int i=0; i<len0; ++i )
		{
			finish_list _e_ = new finish_list();
			_e_.fromBinary( reader );
			finish.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(end_time);
		writer.write_int(recharge_num);
		var len0 = (ushort)finish.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = finish[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
