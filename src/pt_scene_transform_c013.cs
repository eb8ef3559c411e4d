using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 49171 is 0xC013, which matches the class name.
/// </summary>
public class pt_scene_transform_c013 : Pt
{
	public pt_scene_transform_c013() { Id = 49171; }
	public override Pt createNew() { return new pt_scene_transform_c013(); }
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
