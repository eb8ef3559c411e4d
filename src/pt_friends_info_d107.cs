using st.net.NetBase;

public class pt_friends_info_d107 : Pt
{
	public pt_friends_info_d107() { Id = 53511; }
	public override Pt createNew() { return new pt_friends_info_d107(); }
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
