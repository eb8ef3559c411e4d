using st.net.NetBase;

/// <summary>
/// Id 49170 is 0xC012. The body is a single uint, id.
/// </summary>
public class pt_scene_pickup_c012 : Pt
{
	public uint id;

	public pt_scene_pickup_c012() { Id = 49170; }
	public override Pt createNew() { return new pt_scene_pickup_c012(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		return writer.data;
	}
}
