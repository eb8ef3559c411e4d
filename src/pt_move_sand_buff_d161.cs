using st.net.NetBase;

public class pt_move_sand_buff_d161 : Pt
{
	public pt_move_sand_buff_d161() { Id = 53601; }
	public override Pt createNew() { return new pt_move_sand_buff_d161(); }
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
