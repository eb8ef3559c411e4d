/*
 * Has no fields. fromBinary reads nothing from its buffer, and toBinary returns the data of a
 * writer with nothing written.
 */
using st.net.NetBase;

public class pt_req_continue_hc_e118 : Pt
{
	public pt_req_continue_hc_e118() { Id = 57624; }
	public override Pt createNew() { return new pt_req_continue_hc_e118(); }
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
