/*
 * Decodes and encodes five unsigned fields; fromBinary and toBinary walk them in the same order,
 * so a field added or moved in one method only would shift every later field.
 */
using st.net.NetBase;

public class pt_ret_gamble_info_e124 : Pt
{
	public uint times;
	public uint cost;
	public uint high;
	public uint vip;
	public uint left_time;		//活动剩余时间(秒)

	/// <summary>
	/// Id 57636 is hex E124, the same as the class name's suffix.
	/// </summary>
	public pt_ret_gamble_info_e124() { Id = 57636; }
	public override Pt createNew() { return new pt_ret_gamble_info_e124(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		times = reader.Read_uint();
		cost = reader.Read_uint();
		high = reader.Read_uint();
		vip = reader.Read_uint();
		left_time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(times);
		writer.write_int(cost);
		writer.write_int(high);
		writer.write_int(vip);
		writer.write_int(left_time);
		return writer.data;
	}
}
