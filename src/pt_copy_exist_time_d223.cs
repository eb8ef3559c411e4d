/*
 * Message 53795 (0xD223) carries time_len as a signed int, read with Read_int. Unlike the uint
 * time fields elsewhere, it can hold negative values.
 */
using st.net.NetBase;

public class pt_copy_exist_time_d223 : Pt
{
	public int time_len;

	public pt_copy_exist_time_d223() { Id = 53795; }
	public override Pt createNew() { return new pt_copy_exist_time_d223(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		time_len = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time_len);
		return writer.data;
	}
}
