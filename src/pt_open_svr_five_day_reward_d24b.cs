/*
 * Packet with message Id 53835 whose only field is the byte sort; toBinary writes it with a fresh
 * ByteWriter and fromBinary reads it back with a fresh ByteReader.
 */
using st.net.NetBase;

public class pt_open_svr_five_day_reward_d24b:st.net.NetBase.Pt
{
	public byte sort;		//日期
	public pt_open_svr_five_day_reward_d24b()
	{
		Id = 53835;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_open_svr_five_day_reward_d24b();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		sort = reader.Read_byte();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(sort);
		return writer.data;
	}
}
