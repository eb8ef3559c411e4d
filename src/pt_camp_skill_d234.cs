/*
 * Message 53812 (0xD234) has no payload fields; both methods only set up a reader or writer.
 */
using st.net.NetBase;

public class pt_camp_skill_d234 : Pt
{
	public pt_camp_skill_d234() { Id = 53812; }
	public override Pt createNew() { return new pt_camp_skill_d234(); }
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
