/*
 * Has no fields. fromBinary reads nothing, and toBinary returns the data of an untouched writer.
 */
using st.net.NetBase;

public class pt_req_net_a003 : Pt
{
	public pt_req_net_a003() { Id = 40963; }
	public override Pt createNew() { return new pt_req_net_a003(); }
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
