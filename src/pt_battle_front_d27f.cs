using st.net.NetBase;

public class pt_battle_front_d27f : Pt
{
	public pt_battle_front_d27f() { Id = 53887; }
	public override Pt createNew() { return new pt_battle_front_d27f(); }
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
