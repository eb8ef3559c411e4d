/*
 * Message 53252 (0xD004) pairs a signed action code with a string. The string follows the action,
 * so the int must be consumed before Read_str.
 */
using st.net.NetBase;

public class pt_action_string_d004 : Pt
{
	public int action;
	public string data;

	public pt_action_string_d004() { Id = 53252; }
	public override Pt createNew() { return new pt_action_string_d004(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		action = reader.Read_int();
		data = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		writer.write_str(data);
		return writer.data;
	}
}
