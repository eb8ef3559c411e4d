using st.net.NetBase;

/// <summary>
/// Id 53785 is 0xD219. The body is one string, handled by Read_str and write_str.
/// </summary>
public class pt_submit_ready_d219 : Pt
{
	public string name;

	public pt_submit_ready_d219() { Id = 53785; }
	public override Pt createNew() { return new pt_submit_ready_d219(); }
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
