using st.net.NetBase;

public class pt_all_skill_d100 : Pt
{
	public pt_all_skill_d100() { Id = 53504; }
	public override Pt createNew() { return new pt_all_skill_d100(); }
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
