using st.net.NetBase;

public class pt_revive_times_d207 : Pt
{
	public pt_revive_times_d207() { Id = 53767; }
	public override Pt createNew() { return new pt_revive_times_d207(); }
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
