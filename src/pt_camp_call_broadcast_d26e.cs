/*
 * Message 53870 (0xD26E) carries only a name string, read by Read_str and written back by
 * write_str in the same slot.
 */
using st.net.NetBase;

public class pt_camp_call_broadcast_d26e : Pt
{
	public string name;

	public pt_camp_call_broadcast_d26e() { Id = 53870; }
	public override Pt createNew() { return new pt_camp_call_broadcast_d26e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		name = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(name);
		return writer.data;
	}
}
