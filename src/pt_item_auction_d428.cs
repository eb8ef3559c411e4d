/*
 * Carries four uints in a fixed order: item id, quantity, item_sort and unit price. No total is
 * worked out here, so a receiver multiplies item_num by item_unitPrice itself if it needs one.
 */
using st.net.NetBase;

public class pt_item_auction_d428 : Pt
{
	public uint item_id;
	public uint item_num;
	public uint item_sort;
	public uint item_unitPrice;

	public pt_item_auction_d428() { Id = 54312; }
	public override Pt createNew() { return new pt_item_auction_d428(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		item_id = reader.Read_uint();
		item_num = reader.Read_uint();
		item_sort = reader.Read_uint();
		item_unitPrice = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(item_id);
		writer.write_int(item_num);
		writer.write_int(item_sort);
		writer.write_int(item_unitPrice);
		return writer.data;
	}
}
