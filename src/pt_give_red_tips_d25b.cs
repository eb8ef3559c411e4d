/*
 * Has no payload; only the message id is meaningful, since nothing is read or written.
 */
using st.net.NetBase;

public class pt_give_red_tips_d25b : Pt
{
	public pt_give_red_tips_d25b() { Id = 53851; }
	public override Pt createNew() { return new pt_give_red_tips_d25b(); }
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
