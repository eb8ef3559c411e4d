using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 40965 is 0xA005, which matches the class name.
/// </summary>
public class pt_sdk_auth_failed_a005 : Pt
{
	public pt_sdk_auth_failed_a005() { Id = 40965; }
	public override Pt createNew() { return new pt_sdk_auth_failed_a005(); }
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
