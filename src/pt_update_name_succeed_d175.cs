using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 53621 is 0xD175, which matches the class name.
/// </summary>
public class pt_update_name_succeed_d175 : Pt
{
	public pt_update_name_succeed_d175() { Id = 53621; }
	public override Pt createNew() { return new pt_update_name_succeed_d175(); }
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
