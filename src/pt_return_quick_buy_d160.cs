/*
 * Declares no payload fields; fromBinary creates a reader it never reads from, and toBinary
 * returns the data of a writer that has had nothing written to it.
 */
using st.net.NetBase;

public class pt_return_quick_buy_d160 : Pt
{
	public pt_return_quick_buy_d160() { Id = 53600; }
	public override Pt createNew() { return new pt_return_quick_buy_d160(); }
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
