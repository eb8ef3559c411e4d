/*
 * Pairs a task id with a step number. The uint taskid goes first and the ushort taskstep second,
 * both when reading and when writing.
 */
using st.net.NetBase;

public class pt_finish_task_d016 : Pt
{
	public uint taskid;
	public ushort taskstep;

	public pt_finish_task_d016() { Id = 53270; }
	public override Pt createNew() { return new pt_finish_task_d016(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		taskid = reader.Read_uint();
		taskstep = reader.Read_ushort();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(taskid);
		writer.write_short(taskstep);
		return writer.data;
	}
}
