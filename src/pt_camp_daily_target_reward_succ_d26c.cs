/*
 * Message 53868 (0xD26C) is empty and sits one above the daily reward message's id. Neither method
 * reads or writes any field.
 */
using st.net.NetBase;

public class pt_camp_daily_target_reward_succ_d26c : Pt
{
	public pt_camp_daily_target_reward_succ_d26c() { Id = 53868; }
	public override Pt createNew() { return new pt_camp_daily_target_reward_succ_d26c(); }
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
