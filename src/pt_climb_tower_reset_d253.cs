/*
 * Message 53843 (0xD253) has no body; fromBinary reads nothing and toBinary returns an unused
 * writer's data.
 */
using st.net.NetBase;

public class pt_climb_tower_reset_d253 : Pt
{
	public pt_climb_tower_reset_d253() { Id = 53843; }
	public override Pt createNew() { return new pt_climb_tower_reset_d253(); }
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
