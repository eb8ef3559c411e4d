/*
 * Declares no payload fields; Id 45318 is hex B106, the same as the class name's suffix.
 */
using st.net.NetBase;

public class pt_scene_info_b106 : Pt
{
	public pt_scene_info_b106() { Id = 45318; }
	public override Pt createNew() { return new pt_scene_info_b106(); }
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
