/*
 * Carries one guild name string. guild_name starts as null, unlike fields initialised to
 * string.Empty, so a fresh object passes null to write_str.
 */
using st.net.NetBase;

public class pt_guild_name_d137 : Pt
{
	public string guild_name;

	public pt_guild_name_d137() { Id = 53559; }
	public override Pt createNew() { return new pt_guild_name_d137(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		guild_name = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(guild_name);
		return writer.data;
	}
}
