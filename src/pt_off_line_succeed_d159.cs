/*
 * Carries no fields. fromBinary reads nothing from the buffer, and toBinary returns the data of a
 * writer that nothing was written to.
 */
using st.net.NetBase;

public class pt_off_line_succeed_d159 : Pt
{
	public pt_off_line_succeed_d159() { Id = 53593; }
	public override Pt createNew() { return new pt_off_line_succeed_d159(); }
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
