/*
 * Message 53901 (0xD28D) carries a result value and a reward value as two uints. result is read
 * and written before reward.
 */
using st.net.NetBase;

public class pt_camp_flag_result_d28d : Pt
{
	public uint result;
	public uint reward;

	public pt_camp_flag_result_d28d() { Id = 53901; }
	public override Pt createNew() { return new pt_camp_flag_result_d28d(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		result = reader.Read_uint();
		reward = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(result);
		writer.write_int(reward);
		return writer.data;
	}
}
