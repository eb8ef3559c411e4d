/*
 * Message 53271 (0xD017) names one task id. It is two above accept-task message 53269 and shares
 * its leading taskid field.
 */
using st.net.NetBase;

public class pt_del_task_d017 : Pt
{
	public uint taskid;

	public pt_del_task_d017() { Id = 53271; }
	public override Pt createNew() { return new pt_del_task_d017(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		taskid = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(taskid);
		return writer.data;
	}
}
