using st.net.NetBase;

public class pt_use_someone_title_e10c : Pt
{
	public uint title;

	/// <summary>
	/// 57612 is 0xE10C; the body is one 4-byte title ID.
	/// </summary>
	public pt_use_someone_title_e10c() { Id = 57612; }
	public override Pt createNew() { return new pt_use_someone_title_e10c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		title = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(title);
		return writer.data;
	}
}
