/*
 * Carries one string, name, through Read_str and write_str. It has no default value, so it is null
 * until it is set or decoded.
 */
using st.net.NetBase;

public class pt_invite_join_guild_d119 : Pt
{
	public string name;//邀请人
	public pt_invite_join_guild_d119() { Id = 53529; }
	public override Pt createNew() { return new pt_invite_join_guild_d119(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		name = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(name);
		return writer.data;
	}
}
