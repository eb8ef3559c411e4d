using st.net.NetBase;

public class pt_revive_d205 : Pt
{
	public pt_revive_d205() { Id = 53765; }
	public override Pt createNew() { return new pt_revive_d205(); }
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
