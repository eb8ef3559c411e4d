/*
 * Message 53250 (0xD002) carries one signed action code, read with Read_int and written back with
 * write_int in the same position.
 */
using st.net.NetBase;

public class pt_action_d002 : Pt
{
	public int action;

	public pt_action_d002() { Id = 53250; }
	public override Pt createNew() { return new pt_action_d002(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		action = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		return writer.data;
	}
}
