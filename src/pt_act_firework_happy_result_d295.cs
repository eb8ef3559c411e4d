/*
 * Message 53909 (0xD295) has no body: fromBinary reads no fields and toBinary writes none, so only
 * its Id sets it apart.
 */
using st.net.NetBase;

public class pt_act_firework_happy_result_d295 : Pt
{
	public pt_act_firework_happy_result_d295() { Id = 53909; }
	public override Pt createNew() { return new pt_act_firework_happy_result_d295(); }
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
