/*
 * Declares no payload fields; Id 57623 is hex E117, and both methods only create a fresh reader or
 * writer.
 */
using st.net.NetBase;

public class pt_ret_hero_challenge_e117 : Pt
{
	public pt_ret_hero_challenge_e117() { Id = 57623; }
	public override Pt createNew() { return new pt_ret_hero_challenge_e117(); }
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
