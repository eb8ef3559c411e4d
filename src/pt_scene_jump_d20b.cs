using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 53771 is 0xD20B, which matches the class name.
/// </summary>
public class pt_scene_jump_d20b : Pt
{
	public pt_scene_jump_d20b() { Id = 53771; }
	public override Pt createNew() { return new pt_scene_jump_d20b(); }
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
