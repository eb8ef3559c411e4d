/*
 * Message 53543 (0xD127) has no payload: both methods only create a reader or writer.
 */
using st.net.NetBase;

public class pt_draw_d127 : Pt
{
	public pt_draw_d127() { Id = 53543; }
	public override Pt createNew() { return new pt_draw_d127(); }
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
