using st.net.NetBase;

public class pt_repeat_recharge_info_d303 : Pt
{
	public pt_repeat_recharge_info_d303() { Id = 54019; }
	public override Pt createNew() { return new pt_repeat_recharge_info_d303(); }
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
