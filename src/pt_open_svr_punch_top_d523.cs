/*
 * Packet with message Id 54563 holding four uint fields followed by a list of finish_list entries.
 * toBinary writes the four fields, then the list count as a ushort, then each entry through its
 * own toBinary on the shared writer. fromBinary reads them back in that same order, so the two
 * methods must stay in step.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_open_svr_punch_top_d523:st.net.NetBase.Pt
{
	public uint act_id;		//活动id
	public uint end_time;		//活动结束时间戳
	public uint my_num;		//我的战绩值
	public uint my_rank;		//我的排行
	public List<finish_list> finish=new List<finish_list>();		//列表
	public pt_open_svr_punch_top_d523()
	{
		Id = 54563;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_open_svr_punch_top_d523();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		act_id = reader.Read_uint();
		end_time = reader.Read_uint();
		my_num = reader.Read_uint();
		my_rank = reader.Read_uint();
		var len0 = reader.Read_ushort();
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
		writer.write_int(act_id);
		writer.write_int(end_time);
		writer.write_int(my_num);
		writer.write_int(my_rank);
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
