using st.net.NetBase;

public class pt_ret_gamble_price_e125 : Pt
{
	public pt_ret_gamble_price_e125() { Id = 57637; }
	public override Pt createNew() { return new pt_ret_gamble_price_e125(); }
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
