using st.net.NetBase;

public class pt_ret_charge_active_e11c : Pt
{
	public pt_ret_charge_active_e11c() { Id = 57628; }
	public override Pt createNew() { return new pt_ret_charge_active_e11c(); }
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
