using st.net.NetBase;

/// <summary>
/// Id 53880 is 0xD278. The body is id then lev, both uint, in that order.
/// </summary>
public class pt_star_stone_up_result_d278 : Pt
{
	public uint id;
	public uint lev;

	public pt_star_stone_up_result_d278() { Id = 53880; }
	public override Pt createNew() { return new pt_star_stone_up_result_d278(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		lev = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_int(lev);
		return writer.data;
	}
}
