using st.net.NetBase;

public class pt_ret_ride_prop_e112 : Pt
{
	public pt_ret_ride_prop_e112() { Id = 57618; }
	public override Pt createNew() { return new pt_ret_ride_prop_e112(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
