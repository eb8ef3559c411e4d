/*
 * Carries no payload; decoding and encoding do nothing beyond creating a reader or writer.
 */
using st.net.NetBase;

public class pt_monster_affiliation_c01b : Pt
{
	public pt_monster_affiliation_c01b() { Id = 49179; }
	public override Pt createNew() { return new pt_monster_affiliation_c01b(); }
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
