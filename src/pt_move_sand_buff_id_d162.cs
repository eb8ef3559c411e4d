using st.net.NetBase;

public class pt_move_sand_buff_id_d162 : Pt
{
	public pt_move_sand_buff_id_d162() { Id = 53602; }
	public override Pt createNew() { return new pt_move_sand_buff_id_d162(); }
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
