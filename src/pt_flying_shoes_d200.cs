/*
 * Carries no payload; fromBinary only opens a reader and toBinary returns a writer with nothing
 * written.
 */
using st.net.NetBase;

public class pt_flying_shoes_d200 : Pt
{
	public pt_flying_shoes_d200() { Id = 53760; }
	public override Pt createNew() { return new pt_flying_shoes_d200(); }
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
