using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 49186 is 0xC022, one above pt_scene_skill_aleret_c021.
/// </summary>
public class pt_scene_skill_aleret_cancel_c022 : Pt
{
	public pt_scene_skill_aleret_cancel_c022() { Id = 49186; }
	public override Pt createNew() { return new pt_scene_skill_aleret_cancel_c022(); }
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
