/*
 * Carries no fields. fromBinary only wraps the buffer in a reader, and toBinary returns an empty
 * writer's data.
 */
using st.net.NetBase;

public class pt_off_line_exp_d158 : Pt
{
	public pt_off_line_exp_d158() { Id = 53592; }
	public override Pt createNew() { return new pt_off_line_exp_d158(); }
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
