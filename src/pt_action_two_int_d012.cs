/*
 * Message 53266 (0xD012) carries a signed action code and two unsigned 64-bit values. data_One is
 * read and written before data_Two, so swapping the assignments would swap their meanings.
 */
using st.net.NetBase;

public class pt_action_two_int_d012 : Pt
{
	public int action;
	public ulong data_One;
	public ulong data_Two;

	public pt_action_two_int_d012() { Id = 53266; }
	public override Pt createNew() { return new pt_action_two_int_d012(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		action = reader.Read_int();
		data_One = reader.Read_ulong();
		data_Two = reader.Read_ulong();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		writer.write_long(data_One);
		writer.write_long(data_Two);
		return writer.data;
	}
}
