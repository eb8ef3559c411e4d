using st.net.NetBase;

public class pt_team_info_d022 : Pt
{
	public pt_team_info_d022() { Id = 53282; }
	public override Pt createNew() { return new pt_team_info_d022(); }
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
