/*
 * Declares no payload fields; both methods only create a new reader or writer, and Id 49175 is hex
 * C017.
 */
using st.net.NetBase;

public class pt_scene_delete_trap_c017 : Pt
{
	public pt_scene_delete_trap_c017() { Id = 49175; }
	public override Pt createNew() { return new pt_scene_delete_trap_c017(); }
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
