/*
 * Has no fields; the message id carries all its meaning, and nothing is read or written.
 */
using st.net.NetBase;

public class pt_guild_red_tips_d282 : Pt
{
	public pt_guild_red_tips_d282() { Id = 53890; }
	public override Pt createNew() { return new pt_guild_red_tips_d282(); }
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
