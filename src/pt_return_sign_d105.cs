/*
 * Declares no payload fields; its Id, 53509, is hex D105.
 */
using st.net.NetBase;

public class pt_return_sign_d105 : Pt
{
	public pt_return_sign_d105() { Id = 53509; }
	public override Pt createNew() { return new pt_return_sign_d105(); }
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
