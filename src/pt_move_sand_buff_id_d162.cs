/*
 * Carries one unsigned buff id as the whole payload. The constructor fixes Id at 53602, fromBinary
 * reads the id and toBinary writes it back.
 */
using st.net.NetBase;
public class pt_move_sand_buff_id_d162 : Pt
{
	public uint buff_id;//当前搬砖品质buff
	public pt_move_sand_buff_id_d162() { Id = 53602; }
	public override Pt createNew() { return new pt_move_sand_buff_id_d162(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		buff_id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(buff_id);
		return writer.data;
	}
}
