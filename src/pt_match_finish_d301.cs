/*
 * Has no payload, so nothing is read or written beyond the message id.
 */
using st.net.NetBase;

public class pt_match_finish_d301 : Pt
{
	public pt_match_finish_d301() { Id = 54017; }
	public override Pt createNew() { return new pt_match_finish_d301(); }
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
