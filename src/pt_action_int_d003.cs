/*
 * Message 53251 (0xD003) pairs a signed action code with an unsigned 64-bit value. The action
 * comes first, then the ulong, in both directions.
 */
using st.net.NetBase;

public class pt_action_int_d003 : Pt
{
	public int action;
	public ulong data;

	public pt_action_int_d003() { Id = 53251; }
	public override Pt createNew() { return new pt_action_int_d003(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		action = reader.Read_int();
		data = reader.Read_ulong();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		writer.write_long(data);
		return writer.data;
	}
}
