/*
 * Carries one signed int, type, read with Read_int and written with write_int; toBinary writes
 * nothing else.
 */
using st.net.NetBase;
public class pt_revive_d205 : Pt
{
	public int type;//复活方式 1回城 2当前地图 3原地
	public pt_revive_d205() { Id = 53765; }
	public override Pt createNew() { return new pt_revive_d205(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		return writer.data;
	}
}
