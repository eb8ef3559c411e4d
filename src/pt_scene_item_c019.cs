/*
 * Carries one unsigned field, target_id, read with Read_uint and written with write_int, under Id
 * 49177, which is hex C019.
 */
using st.net.NetBase;

public class pt_scene_item_c019 : Pt
{
	public uint target_id;

	public pt_scene_item_c019() { Id = 49177; }
	public override Pt createNew() { return new pt_scene_item_c019(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		target_id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(target_id);
		return writer.data;
	}
}
