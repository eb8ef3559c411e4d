/*
 * Message 53779 (0xD213) has an empty body; fromBinary wraps the bytes it is given but reads none.
 */
using st.net.NetBase;

public class pt_break_timer_d213 : Pt
{
	public pt_break_timer_d213() { Id = 53779; }
	public override Pt createNew() { return new pt_break_timer_d213(); }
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
