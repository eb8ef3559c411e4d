using st.net.NetBase;

/// <summary>
/// Id 53778 is 0xD212. The body is a single uint, timelen.
/// </summary>
public class pt_start_timer_d212 : Pt
{
	public uint timelen;

	public pt_start_timer_d212() { Id = 53778; }
	public override Pt createNew() { return new pt_start_timer_d212(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		timelen = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(timelen);
		return writer.data;
	}
}
