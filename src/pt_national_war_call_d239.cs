/*
 * Carries one signed int, cd_time, as the entire payload. It is read with Read_int and written
 * back with write_int.
 */
using st.net.NetBase;

public class pt_national_war_call_d239 : Pt
{
	public int cd_time;

	public pt_national_war_call_d239() { Id = 53817; }
	public override Pt createNew() { return new pt_national_war_call_d239(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		cd_time = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(cd_time);
		return writer.data;
	}
}
