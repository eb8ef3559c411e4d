/*
 * Sends two uints, id then times, read with Read_uint and written with write_int. Both methods
 * must keep this order, because the payload has no field tags.
 */
using st.net.NetBase;
public class pt_move_sand_buff_d161 : Pt
{
	public uint id;//搬砖配置ID
	public uint times;//已接次数
	public pt_move_sand_buff_d161() { Id = 53601; }
	public override Pt createNew() { return new pt_move_sand_buff_d161(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		times = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_int(times);
		return writer.data;
	}
}
