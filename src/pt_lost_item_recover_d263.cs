/*
 * Carries no payload; the message id alone distinguishes it, since nothing is read or written.
 */
using st.net.NetBase;

public class pt_lost_item_recover_d263 : Pt
{
	public pt_lost_item_recover_d263() { Id = 53859; }
	public override Pt createNew() { return new pt_lost_item_recover_d263(); }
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
