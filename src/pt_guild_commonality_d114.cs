/*
 * Describes one guild as a flat record of eight fields: id, name, president name, member count,
 * level, experience, ranking and state. fromBinary reads them in declaration order and toBinary
 * writes them in the same order. Strings go through Read_str and write_str, and the three byte
 * fields go through Read_byte and write_byte.
 */
using st.net.NetBase;

public class pt_guild_commonality_d114 : Pt
{
	public uint guild_id;
	/// <summary>
	/// Both names start as string.Empty, so a fresh object never hands null to write_str.
	/// </summary>
	public string guild_name = string.Empty;
	public string president_name = string.Empty;
	public uint member_amount;
	public byte guild_level;
	public uint guild_exp;
	public byte guild_ranking;
	public byte guild_state;

	public pt_guild_commonality_d114() { Id = 53524; }
	public override Pt createNew() { return new pt_guild_commonality_d114(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		guild_id = reader.Read_uint();
		guild_name = reader.Read_str();
		president_name = reader.Read_str();
		member_amount = reader.Read_uint();
		guild_level = reader.Read_byte();
		guild_exp = reader.Read_uint();
		guild_ranking = reader.Read_byte();
		guild_state = reader.Read_byte();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(guild_id);
		writer.write_str(guild_name);
		writer.write_str(president_name);
		writer.write_int(member_amount);
		writer.write_byte(guild_level);
		writer.write_int(guild_exp);
		writer.write_byte(guild_ranking);
		writer.write_byte(guild_state);
		return writer.data;
	}
}
