/*
 * Carries one signed int, times, read with Read_int and written with write_int, under Id 53767,
 * which is hex D207.
 */
using st.net.NetBase;
public class pt_revive_times_d207 : Pt
{
	public int times;//今日已复活次数
	public pt_revive_times_d207() { Id = 53767; }
	public override Pt createNew() { return new pt_revive_times_d207(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		times = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(times);
		return writer.data;
	}
}
