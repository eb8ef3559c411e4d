/*
 * Message 53867 (0xD26B) is empty: no field is read or written, and createNew returns another
 * empty instance of it.
 */
using st.net.NetBase;

public class pt_camp_daily_reward_succ_d26b : Pt
{
	public pt_camp_daily_reward_succ_d26b() { Id = 53867; }
	public override Pt createNew() { return new pt_camp_daily_reward_succ_d26b(); }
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
