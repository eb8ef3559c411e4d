/*
 * Packet with message Id 53847 carrying one int, time, which toBinary writes and fromBinary reads
 * with a new writer or reader on each call.
 */
using st.net.NetBase;

public class pt_open_svr_time_limit_d257:st.net.NetBase.Pt
{
	public int time;		//剩余时间
	public pt_open_svr_time_limit_d257()
	{
		Id = 53847;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_open_svr_time_limit_d257();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		time = reader.Read_int();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time);
		return writer.data;
	}
}
