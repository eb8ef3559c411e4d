using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 53794 is 0xD222, which matches the class name.
/// </summary>
public class pt_update_scene_usr_data_d222 : Pt
{
	public pt_update_scene_usr_data_d222() { Id = 53794; }
	public override Pt createNew() { return new pt_update_scene_usr_data_d222(); }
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
