/*
 * Same four-field layout as pt_rev_guild_red_response_d284, under Id 53850, which is hex D25A; a
 * layout change in one class does not carry over to the other.
 */
using st.net.NetBase;

public class pt_rev_red_response_d25a : Pt
{
	public uint id;
	public uint diamond;
	public uint red_num;
	public uint red_max_num;

	public pt_rev_red_response_d25a() { Id = 53850; }
	public override Pt createNew() { return new pt_rev_red_response_d25a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Fields are read in declaration order.
		id = reader.Read_uint();
		diamond = reader.Read_uint();
		red_num = reader.Read_uint();
		red_max_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_int(diamond);
		writer.write_int(red_num);
		writer.write_int(red_max_num);
		return writer.data;
	}
}
