/*
 * Four unsigned fields, id, diamond, red_num and red_max_num, in the same layout as
 * pt_rev_red_response_d25a; only the Id differs, 53892 here, which is hex D284.
 */
using st.net.NetBase;

public class pt_rev_guild_red_response_d284 : Pt
{
	public uint id;
	public uint diamond;
	public uint red_num;
	public uint red_max_num;

	public pt_rev_guild_red_response_d284() { Id = 53892; }
	public override Pt createNew() { return new pt_rev_guild_red_response_d284(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		diamond = reader.Read_uint();
		red_num = reader.Read_uint();
		red_max_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The write order mirrors fromBinary field for field.
		writer.write_int(id);
		writer.write_int(diamond);
		writer.write_int(red_num);
		writer.write_int(red_max_num);
		return writer.data;
	}
}
