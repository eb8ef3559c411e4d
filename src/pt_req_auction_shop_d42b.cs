/*
 * Carries four uints (sort, color, pages, order_by) as a fixed-size payload. fromBinary reads them
 * in declaration order, and toBinary writes them in the same order.
 */
using st.net.NetBase;

public class pt_req_auction_shop_d42b : Pt
{
	public uint sort;
	public uint color;
	public uint pages;
	public uint order_by;

	public pt_req_auction_shop_d42b() { Id = 54315; }
	public override Pt createNew() { return new pt_req_auction_shop_d42b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_uint();
		color = reader.Read_uint();
		pages = reader.Read_uint();
		order_by = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		writer.write_int(color);
		writer.write_int(pages);
		writer.write_int(order_by);
		return writer.data;
	}
}
