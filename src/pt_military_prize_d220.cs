/*
 * Has no fields; only the message id matters, since nothing is read or written.
 */
using st.net.NetBase;

public class pt_military_prize_d220 : Pt
{
	public pt_military_prize_d220() { Id = 53792; }
	public override Pt createNew() { return new pt_military_prize_d220(); }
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
