/*
 * Has no fields, so the message id is its whole meaning: fromBinary reads nothing and toBinary
 * writes nothing.
 */
using st.net.NetBase;

public class pt_finish_task_response_d019 : Pt
{
	public pt_finish_task_response_d019() { Id = 53273; }
	public override Pt createNew() { return new pt_finish_task_response_d019(); }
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
