/*
 * Message 53269 (0xD015, the class-name suffix) carries a task id and step. fromBinary and
 * toBinary use the same field order, and that order is the whole wire layout.
 */
using st.net.NetBase;

public class pt_accept_task_d015 : Pt
{
	public uint taskid;
	public uint taskstep;

	public pt_accept_task_d015() { Id = 53269; }
	public override Pt createNew() { return new pt_accept_task_d015(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		taskid = reader.Read_uint();
		taskstep = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(taskid);
		writer.write_int(taskstep);
		return writer.data;
	}
}
