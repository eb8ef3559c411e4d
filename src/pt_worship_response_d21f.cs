using st.net.NetBase;

public class pt_worship_response_d21f : Pt
{
	/// <summary>
	/// 53791 is 0xD21F; nothing is read from or written to the body.
	/// </summary>
	public pt_worship_response_d21f() { Id = 53791; }
	public override Pt createNew() { return new pt_worship_response_d21f(); }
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
