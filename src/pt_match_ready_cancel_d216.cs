/*
 * Carries no fields; fromBinary reads nothing and toBinary writes nothing.
 */
using st.net.NetBase;

public class pt_match_ready_cancel_d216 : Pt
{
	public pt_match_ready_cancel_d216() { Id = 53782; }
	public override Pt createNew() { return new pt_match_ready_cancel_d216(); }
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
