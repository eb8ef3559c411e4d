using st.net.NetBase;

public class pt_guild_commonality_d114 : Pt
{
	public uint guild_id;

	public pt_guild_commonality_d114() { Id = 53524; }
	public override Pt createNew() { return new pt_guild_commonality_d114(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		guild_id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(guild_id);
		return writer.data;
	}
}
