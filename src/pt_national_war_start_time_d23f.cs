/*
 * Carries two signed ints, time and then stat, with no other payload. fromBinary and toBinary both
 * follow that order.
 */
using st.net.NetBase;

public class pt_national_war_start_time_d23f : Pt
{
	public int time;
	public int stat;

	public pt_national_war_start_time_d23f() { Id = 53823; }
	public override Pt createNew() { return new pt_national_war_start_time_d23f(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		time = reader.Read_int();
		stat = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time);
		writer.write_int(stat);
		return writer.data;
	}
}
