using st.net.NetBase;

public class pt_team_req_d026 : Pt
{
	public pt_team_req_d026() { Id = 53286; }
	public override Pt createNew() { return new pt_team_req_d026(); }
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
