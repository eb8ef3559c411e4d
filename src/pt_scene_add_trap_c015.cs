/*
 * Declares no payload fields; Id 49173 is hex C015.
 */
using st.net.NetBase;

public class pt_scene_add_trap_c015 : Pt
{
	public pt_scene_add_trap_c015() { Id = 49173; }
	public override Pt createNew() { return new pt_scene_add_trap_c015(); }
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
