/*
 * Has no payload. fromBinary ignores the buffer's contents, and toBinary returns an empty writer's
 * data.
 */
using st.net.NetBase;

public class pt_req_jump_c01a : Pt
{
	public pt_req_jump_c01a() { Id = 49178; }
	public override Pt createNew() { return new pt_req_jump_c01a(); }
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
