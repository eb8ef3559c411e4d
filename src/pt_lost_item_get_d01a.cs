/*
 * Has no fields: fromBinary reads nothing, and toBinary returns a writer with nothing written.
 */
using st.net.NetBase;

public class pt_lost_item_get_d01a : Pt
{
	public pt_lost_item_get_d01a() { Id = 53274; }
	public override Pt createNew() { return new pt_lost_item_get_d01a(); }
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
