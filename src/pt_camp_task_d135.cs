/*
 * Message 53557 (0xD135) carries camp_task_loop and camp_task_star as signed ints, then
 * camp_rewards_state as a uint. Each read method must keep matching its field's type.
 */
using st.net.NetBase;

public class pt_camp_task_d135 : Pt
{
	public int camp_task_loop;
	public int camp_task_star;
	public uint camp_rewards_state;

	public pt_camp_task_d135() { Id = 53557; }
	public override Pt createNew() { return new pt_camp_task_d135(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		camp_task_loop = reader.Read_int();
		camp_task_star = reader.Read_int();
		camp_rewards_state = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(camp_task_loop);
		writer.write_int(camp_task_star);
		writer.write_int(camp_rewards_state);
		return writer.data;
	}
}
