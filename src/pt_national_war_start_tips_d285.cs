/*
 * Has no payload. fromBinary creates a reader but reads nothing, and toBinary returns the data of
 * an untouched writer.
 */
using st.net.NetBase;

public class pt_national_war_start_tips_d285 : Pt
{
	public pt_national_war_start_tips_d285() { Id = 53893; }
	public override Pt createNew() { return new pt_national_war_start_tips_d285(); }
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
