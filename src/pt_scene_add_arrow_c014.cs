/*
 * Declares no payload fields; both methods only create a fresh reader or writer, and Id 49172 is
 * hex C014.
 */
using st.net.NetBase;

public class pt_scene_add_arrow_c014 : Pt
{
	public pt_scene_add_arrow_c014() { Id = 49172; }
	public override Pt createNew() { return new pt_scene_add_arrow_c014(); }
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
