using st.net.NetBase;

/// <summary>
/// Id 53300 is 0xD034. The wire order is cell_id, store_id, buy_num, and both methods must keep it.
/// </summary>
public class pt_store_buy_d034 : Pt
{
	public uint cell_id;
	public uint store_id;
	public uint buy_num;

	public pt_store_buy_d034() { Id = 53300; }
	public override Pt createNew() { return new pt_store_buy_d034(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		cell_id = reader.Read_uint();
		store_id = reader.Read_uint();
		buy_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(cell_id);
		writer.write_int(store_id);
		writer.write_int(buy_num);
		return writer.data;
	}
}
