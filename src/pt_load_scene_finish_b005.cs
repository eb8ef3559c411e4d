/*
 * Carries no fields; decoding opens a reader and reads nothing, and encoding writes nothing.
 */
using st.net.NetBase;

public class pt_load_scene_finish_b005 : Pt
{
	public pt_load_scene_finish_b005() { Id = 45061; }
	public override Pt createNew() { return new pt_load_scene_finish_b005(); }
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
