/*
 * Has no payload, so only the message id identifies it.
 */
using st.net.NetBase;

public class pt_login_a001 : Pt
{
	public pt_login_a001() { Id = 40961; }
	public override Pt createNew() { return new pt_login_a001(); }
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
