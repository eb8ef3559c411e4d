using st.net.NetBase;

public class pt_war_ready_finish_d245 : Pt
{
	/// <summary>
	/// 53829 is 0xD245; the message carries no body fields.
	/// </summary>
	public pt_war_ready_finish_d245() { Id = 53829; }
	public override Pt createNew() { return new pt_war_ready_finish_d245(); }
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
