using st.net.NetBase;

/// <summary>
/// Id 54280 is 0xD408. The body is a single uint, times.
/// </summary>
public class pt_treasure_times_d408 : Pt
{
	public uint times;

	public pt_treasure_times_d408() { Id = 54280; }
	public override Pt createNew() { return new pt_treasure_times_d408(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		times = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(times);
		return writer.data;
	}
}
