/*
 * Declares no payload fields; Id 49174 is hex C016.
 */
using st.net.NetBase;

public class pt_scene_delete_arrow_c016 : Pt
{
	public pt_scene_delete_arrow_c016() { Id = 49174; }
	public override Pt createNew() { return new pt_scene_delete_arrow_c016(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
