using st.net.NetBase;

public class pt_wanted_task_d132 : Pt
{
	public uint wanted_reset_num;
	public uint wanted_task_loop;
	public uint wanted_task_star;
	public uint wanted_rewards_state;

	public pt_wanted_task_d132() { Id = 53554; }
	public override Pt createNew() { return new pt_wanted_task_d132(); }
	public override void fromBinary(byte[] binary)
	{
		// Four 4-byte fields, 16 bytes in all; toBinary writes them in the same order.
		reader = new ByteReader(binary);
		wanted_reset_num = reader.Read_uint();
		wanted_task_loop = reader.Read_uint();
		wanted_task_star = reader.Read_uint();
		wanted_rewards_state = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(wanted_reset_num);
		writer.write_int(wanted_task_loop);
		writer.write_int(wanted_task_star);
		writer.write_int(wanted_rewards_state);
		return writer.data;
	}
}
