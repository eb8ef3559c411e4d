/*
 * Packet with message Id 54562 holding one int, get_num; toBinary and fromBinary handle only that
 * field, in the same int form both ways.
 */
using st.net.NetBase;

public class pt_opensvr_charge_num_d522:st.net.NetBase.Pt
{
	public int get_num;		//总值
	public pt_opensvr_charge_num_d522()
	{
		Id = 54562;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_opensvr_charge_num_d522();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		get_num = reader.Read_int();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(get_num);
		return writer.data;
	}
}
