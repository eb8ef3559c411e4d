/*
 * Message 53872 (0xD270) carries one action value. Unlike pt_action_d002, this action is unsigned
 * and is read with Read_uint.
 */
using st.net.NetBase;

public class pt_camp_action_succ_d270 : Pt
{
	public uint action;

	public pt_camp_action_succ_d270() { Id = 53872; }
	public override Pt createNew() { return new pt_camp_action_succ_d270(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		action = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		return writer.data;
	}
}
