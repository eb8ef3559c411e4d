using st.net.NetBase;

/// <summary>
/// Id 54565 is 0xD525. The body is act_id then my_num, both uint, in that order.
/// </summary>
public class pt_update_punch_num_d525 : Pt
{
	public uint act_id;
	public uint my_num;

	public pt_update_punch_num_d525() { Id = 54565; }
	public override Pt createNew() { return new pt_update_punch_num_d525(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		act_id = reader.Read_uint();
		my_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(act_id);
		writer.write_int(my_num);
		return writer.data;
	}
}
