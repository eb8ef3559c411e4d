/*
 * Declares no payload fields; both methods only create a fresh reader or writer.
 */
using st.net.NetBase;

public class pt_scene_hide_c020 : Pt
{
	public pt_scene_hide_c020() { Id = 49184; }
	public override Pt createNew() { return new pt_scene_hide_c020(); }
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
