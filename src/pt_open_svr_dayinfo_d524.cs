/*
 * Carries one unsigned value, open_svr_day, as the whole payload. It is read with Read_uint and
 * written back with write_int.
 */
using st.net.NetBase;

public class pt_open_svr_dayinfo_d524 : Pt
{
	public uint open_svr_day;

	public pt_open_svr_dayinfo_d524() { Id = 54564; }
	public override Pt createNew() { return new pt_open_svr_dayinfo_d524(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		open_svr_day = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(open_svr_day);
		return writer.data;
	}
}
