/*
 * Declares no payload fields; Id 57635 is hex E123, and both methods only create a fresh reader or
 * writer.
 */
using st.net.NetBase;

public class pt_ret_gs_rewards_e123 : Pt
{
	public pt_ret_gs_rewards_e123() { Id = 57635; }
	public override Pt createNew() { return new pt_ret_gs_rewards_e123(); }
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
