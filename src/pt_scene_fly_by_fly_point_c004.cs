/*
 * Carries one signed int, fly_point_id, read with Read_int and written with write_int, under Id
 * 49156, which is hex C004.
 */
using st.net.NetBase;

public class pt_scene_fly_by_fly_point_c004 : Pt
{
	public int fly_point_id;

	public pt_scene_fly_by_fly_point_c004() { Id = 49156; }
	public override Pt createNew() { return new pt_scene_fly_by_fly_point_c004(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		fly_point_id = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(fly_point_id);
		return writer.data;
	}
}
