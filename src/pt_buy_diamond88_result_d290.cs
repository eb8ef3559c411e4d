/*
 * Message 53904 (0xD290) carries no fields, so the Id is all that sets it apart; toBinary writes
 * an empty body.
 */
using st.net.NetBase;

public class pt_buy_diamond88_result_d290 : Pt
{
	public pt_buy_diamond88_result_d290() { Id = 53904; }
	public override Pt createNew() { return new pt_buy_diamond88_result_d290(); }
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
