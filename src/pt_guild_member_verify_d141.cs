/*
 * Contains no fields: decoding reads nothing, and encoding returns a writer's data with nothing
 * written.
 */
using st.net.NetBase;

public class pt_guild_member_verify_d141 : Pt
{
	public pt_guild_member_verify_d141() { Id = 53569; }
	public override Pt createNew() { return new pt_guild_member_verify_d141(); }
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
