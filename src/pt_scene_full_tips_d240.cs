/*
 * Declares no payload fields; its Id, 53824, is hex D240.
 */
using st.net.NetBase;

public class pt_scene_full_tips_d240 : Pt
{
	public pt_scene_full_tips_d240() { Id = 53824; }
	public override Pt createNew() { return new pt_scene_full_tips_d240(); }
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
