/*
 * Has no payload. fromBinary creates a reader that is never used, and toBinary returns an empty
 * writer's data.
 */
using st.net.NetBase;

public class pt_reloading_d101 : Pt
{
	public pt_reloading_d101() { Id = 53505; }
	public override Pt createNew() { return new pt_reloading_d101(); }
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
