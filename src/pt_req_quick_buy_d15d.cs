/*
 * Carries three uints identifying a quick-buy request: quick_buy_id, quick_buy_item and
 * quick_buy_num. Both fromBinary and toBinary use this order.
 */
using st.net.NetBase;

public class pt_req_quick_buy_d15d : Pt
{
	public uint quick_buy_id;
	public uint quick_buy_item;
	public uint quick_buy_num;

	public pt_req_quick_buy_d15d() { Id = 53597; }
	public override Pt createNew() { return new pt_req_quick_buy_d15d(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		quick_buy_id = reader.Read_uint();
		quick_buy_item = reader.Read_uint();
		quick_buy_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(quick_buy_id);
		writer.write_int(quick_buy_item);
		writer.write_int(quick_buy_num);
		return writer.data;
	}
}
