/*
 * Sends three uints, item id, level and debris_num, in that order. Both methods must list them
 * identically, because the payload carries no names.
 */
using st.net.NetBase;

public class pt_lost_item_lev_d01b : Pt
{
	public uint itemid;
	public uint lev;
	public uint debris_num;

	public pt_lost_item_lev_d01b() { Id = 53275; }
	public override Pt createNew() { return new pt_lost_item_lev_d01b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		itemid = reader.Read_uint();
		lev = reader.Read_uint();
		debris_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(itemid);
		writer.write_int(lev);
		writer.write_int(debris_num);
		return writer.data;
	}
}
