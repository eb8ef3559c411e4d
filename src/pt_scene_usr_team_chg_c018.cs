using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 49176 is 0xC018, which matches the class name.
/// </summary>
public class pt_scene_usr_team_chg_c018 : Pt
{
	public pt_scene_usr_team_chg_c018() { Id = 49176; }
	public override Pt createNew() { return new pt_scene_usr_team_chg_c018(); }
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
