/*
 * Has no fields; decoding and encoding do nothing beyond creating a reader or writer.
 */
using st.net.NetBase;

public class pt_lost_item_skill_d272 : Pt
{
	public pt_lost_item_skill_d272() { Id = 53874; }
	public override Pt createNew() { return new pt_lost_item_skill_d272(); }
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
