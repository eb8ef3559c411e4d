/*
 * Carries a one-byte sort followed by three signed ints: state, reach and reward. fromBinary and
 * toBinary follow this order, so the first int starts one byte into the payload.
 */
using st.net.NetBase;

public class pt_ret_charge_active_e11c : Pt
{
	public byte sort;		//活动类型 (ChargeRewardType)
	public int state;		//0未开启/未购买
	public int reach;		//已达成的值(天数、等级、金额)
	public int reward;		//已领取的奖励

	public pt_ret_charge_active_e11c() { Id = 57628; }
	public override Pt createNew() { return new pt_ret_charge_active_e11c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// sort is read as a single byte, so only values 0 to 255 fit.
		sort = reader.Read_byte();
		state = reader.Read_int();
		reach = reader.Read_int();
		reward = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(sort);
		writer.write_int(state);
		writer.write_int(reach);
		writer.write_int(reward);
		return writer.data;
	}
}
