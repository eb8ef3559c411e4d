using st.net.NetBase;

/// <summary>
/// Id 53814 is 0xD236. The body is a single signed int, time.
/// </summary>
public class pt_system_time_d236 : Pt
{
	public int time;

	public pt_system_time_d236() { Id = 53814; }
	public override Pt createNew() { return new pt_system_time_d236(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		time = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time);
		return writer.data;
	}
}
