/*
 * Message 53826 (0xD242) has an empty payload; its overrides read and write nothing beyond
 * creating a reader or writer.
 */
using st.net.NetBase;

public class pt_copy_notice_revive_d242 : Pt
{
	public pt_copy_notice_revive_d242() { Id = 53826; }
	public override Pt createNew() { return new pt_copy_notice_revive_d242(); }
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
