/*
 * Carries copy as a signed int, times as a uint and num as a signed int. fromBinary and toBinary
 * both follow that order.
 */
using st.net.NetBase;

public class pt_ret_fast_trials_e119 : Pt
{
	public int copy;
	public uint times;
	public int num;

	public pt_ret_fast_trials_e119() { Id = 57625; }
	public override Pt createNew() { return new pt_ret_fast_trials_e119(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		copy = reader.Read_int();
		times = reader.Read_uint();
		num = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(copy);
		writer.write_int(times);
		writer.write_int(num);
		return writer.data;
	}
}
