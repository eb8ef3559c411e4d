/*
 * Packet with message Id 53833 carrying one int, time; fromBinary reads and toBinary writes that
 * single int, each through a new reader or writer per call.
 */
using st.net.NetBase;

public class pt_open_svr_five_day_time_d249:st.net.NetBase.Pt
{
	public int time;		//剩余时间
	public pt_open_svr_five_day_time_d249()
	{
		Id = 53833;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_open_svr_five_day_time_d249();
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
