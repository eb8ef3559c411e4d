/*
 * Message 57610 (0xE10A) carries a title and its end time, decoded and encoded in that order. Each
 * call replaces the instance's reader or writer.
 */
using st.net.NetBase;

public class pt_acquire_new_title_e10a : Pt
{
	public uint title;
	public uint end_time;

	public pt_acquire_new_title_e10a() { Id = 57610; }
	public override Pt createNew() { return new pt_acquire_new_title_e10a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		title = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(title);
		writer.write_int(end_time);
		return writer.data;
	}
}
