/*
 * Message 53801 (0xD229) has no fields; both methods only create a fresh reader or writer.
 */
using st.net.NetBase;

public class pt_boss_lose_d229 : Pt
{
	public pt_boss_lose_d229() { Id = 53801; }
	public override Pt createNew() { return new pt_boss_lose_d229(); }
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
