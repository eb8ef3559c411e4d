using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 49185 is 0xC021, which matches the class name.
/// </summary>
public class pt_scene_skill_aleret_c021 : Pt
{
	public pt_scene_skill_aleret_c021() { Id = 49185; }
	public override Pt createNew() { return new pt_scene_skill_aleret_c021(); }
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
