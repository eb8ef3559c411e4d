using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 53296 is 0xD030, which matches the class name.
/// </summary>
public class pt_team_destroy_d030 : Pt
{
	public pt_team_destroy_d030() { Id = 53296; }
	public override Pt createNew() { return new pt_team_destroy_d030(); }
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
