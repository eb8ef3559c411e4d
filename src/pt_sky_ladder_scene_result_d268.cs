using st.net.NetBase;

/// <summary>
/// Id 53864 is 0xD268. The body is a single signed int, result.
/// </summary>
public class pt_sky_ladder_scene_result_d268 : Pt
{
	public int result;

	public pt_sky_ladder_scene_result_d268() { Id = 53864; }
	public override Pt createNew() { return new pt_sky_ladder_scene_result_d268(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		result = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(result);
		return writer.data;
	}
}
