using st.net.NetBase;

public class pt_usr_enter_scene_b003 : Pt
{
	/// <summary>
	/// 45059 is 0xB003, the class name suffix; the message has no body fields.
	/// </summary>
	public pt_usr_enter_scene_b003() { Id = 45059; }
	public override Pt createNew() { return new pt_usr_enter_scene_b003(); }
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
