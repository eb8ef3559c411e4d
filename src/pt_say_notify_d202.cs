/*
 * Declares no payload fields; its Id, 53762, is hex D202.
 */
using st.net.NetBase;

public class pt_say_notify_d202 : Pt
{
	public pt_say_notify_d202() { Id = 53762; }
	public override Pt createNew() { return new pt_say_notify_d202(); }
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
