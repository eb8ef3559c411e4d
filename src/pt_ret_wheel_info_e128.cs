using st.net.NetBase;

public class pt_ret_wheel_info_e128 : Pt
{
	public pt_ret_wheel_info_e128() { Id = 57640; }
	public override Pt createNew() { return new pt_ret_wheel_info_e128(); }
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
