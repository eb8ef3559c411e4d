/*
 * Has no payload. fromBinary wraps the buffer without reading, and toBinary returns an empty
 * writer's data.
 */
using st.net.NetBase;

public class pt_req_task_list_d01c : Pt
{
	public pt_req_task_list_d01c() { Id = 53276; }
	public override Pt createNew() { return new pt_req_task_list_d01c(); }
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
