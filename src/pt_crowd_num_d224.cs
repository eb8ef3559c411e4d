/*
 * Message 53796 (0xD224) carries one signed count, num, read by Read_int and written by write_int
 * in its single slot.
 */
using st.net.NetBase;

public class pt_crowd_num_d224 : Pt
{
	public int num;

	public pt_crowd_num_d224() { Id = 53796; }
	public override Pt createNew() { return new pt_crowd_num_d224(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		num = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(num);
		return writer.data;
	}
}
